/*
 * Holds the editable geometry of one foundation as plain properties on a ModelBase: column sizes
 * and eccentricities, plan dimensions, heights, and pile-cap data. Three enum properties,
 * eFoundationType, eConnectionType and eColumnType, form the stored layout state. For pile caps,
 * NumberOfPiles is part of that state as well. SelectionType is computed from these values on
 * every read, and setting it writes them back and raises a change notification. A second region
 * exposes the same stored values under other names, and only the XmlIgnore-marked aliases write
 * through, so XML serialization stores each value once. A last region holds independent values for
 * other layouts.
 */
using System;
using System.Collections.Generic;

namespace EC7.Models
{
    public class GeometryModel : ModelBase
    {
        /// <summary>
        /// No initializer, so this is null until assigned; the Material alias returns the same
        /// reference.
        /// </summary>
        public BraveRex.Data.MaterialSelector ConcreteMaterial
        {
            get;
            set;
        }

        public bool isFixh
        {
            get;
            set;
        }

        /// <summary>
        /// Together with ex1 this gives the combined eccentricity exy; the ey1 alias reads and
        /// writes this same value.
        /// </summary>
        public double ey
        {
            get;
            set;
        }

        /// <summary>
        /// Read by the aliases LengthColumn, ColumnWidthX and lc, and used in lc_TwoColumn.
        /// </summary>
        public double l1
        {
            get;
            set;
        }

        /// <summary>
        /// Read by the aliases WidthColumn, ColumnWidthY and lb.
        /// </summary>
        public double b1
        {
            get;
            set;
        }

        /// <summary>
        /// Read and written through the ex alias, and used by exy and lc_TwoColumn.
        /// </summary>
        public double ex1
        {
            get;
            set;
        }

        /// <summary>
        /// Read by the aliases Width and WidthY.
        /// </summary>
        public double B
        {
            get;
            set;
        }

        public bool isFixB
        {
            get;
            set;
        }

        public double B1
        {
            get;
            set;
        }

        public double B2
        {
            get;
            set;
        }

        /// <summary>
        /// Shared by H, Height and HC; H and HC also write into it.
        /// </summary>
        public double h
        {
            get;
            set;
        }

        public double h1
        {
            get;
            set;
        }

        public double h2
        {
            get;
            set;
        }

        /// <summary>
        /// Read by WidthX and written through the A alias.
        /// </summary>
        public double L
        {
            get;
            set;
        }

        public bool isFixL
        {
            get;
            set;
        }

        public double b2
        {
            get;
            set;
        }

        public double l2
        {
            get;
            set;
        }

        /// <summary>
        /// With ex1, l1 and l2 this gives lc_TwoColumn: for ex1 = -1, ex2 = 0.5 and l1 = l2 = 0.75,
        /// it is |0.5 + 1| + (0.75 + 0.75) / 2 = 2.25.
        /// </summary>
        public double ex2
        {
            get;
            set;
        }

        public double e2
        {
            get;
            set;
        }

        public double L1
        {
            get;
            set;
        }

        public double L2
        {
            get;
            set;
        }

        /// <summary>
        /// Stored as a radius; the D alias doubles it on read and halves on write, so setting D =
        /// 2.4 stores R = 1.2.
        /// </summary>
        public double R
        {
            get;
            set;
        }

        public double pileRadius
        {
            get;
            set;
        }

        /// <summary>
        /// DiameterColumn reports twice this value, so r1 = 0.5 reads as 1.
        /// </summary>
        public double r1
        {
            get;
            set;
        }

        public double Bu
        {
            get;
            set;
        }

        public double Bb
        {
            get;
            set;
        }

        public double Ll
        {
            get;
            set;
        }

        public double Lp
        {
            get;
            set;
        }

        public double De
        {
            get;
            set;
        }

        public bool isCircCol
        {
            get;
            set;
        }

        public bool isFixBu
        {
            get;
            set;
        }

        public bool isFixBb
        {
            get;
            set;
        }

        public bool isFixLl
        {
            get;
            set;
        }

        public bool isFixLp
        {
            get;
            set;
        }

        public bool isFixDe
        {
            get;
            set;
        }

        public bool isEnable_h
        {
            get;
            set;
        }

        /// <summary>
        /// The piles of a pile cap, laid out when the foundation type is chosen; empty for the
        /// other foundations.
        /// </summary>
        public List<PileData> Piles
        {
            get;
            set;
        } = new List<PileData>();

        /// <summary>
        /// Backing field for PCG, filled lazily.
        /// </summary>
        private PileCapsGeneral pcg = null;

        public PileCapsGeneral PCG
        {
            get 
            {  
                // Creating the object on first read means callers never get null from PCG.
                if (pcg == null)
                    pcg = new PileCapsGeneral();
                return pcg;
            }
            // Assigning null is allowed; the next read then builds a fresh PileCapsGeneral, so
            // earlier pile-cap settings are lost.
            set { pcg = value; }
        }

        /// <summary>
        /// Calculates Euclid Excentricities
        /// </summary>
        [System.Xml.Serialization.XmlIgnore]
        public double exy
        {
            get
            {
                double result = 0;
                // Straight-line distance of the load point from the centre: with ex1 = -1 and ey =
                // 0.3, this is sqrt(1 + 0.09) ≈ 1.044. The property is computed and XmlIgnore, so
                // it is never stored.
                result = Math.Sqrt(Math.Pow(ex1, 2) + Math.Pow(ey, 2));
                return result;
            }
        }

        public bool isFixR { get; set; }

        private void defaultValues()
        {
            int type = 0;

            if (type == 1)
            {
                B = 2;
                b1 = 0.5;
                B1 = 2;
                b2 = 0.5;
                B2 = 2;
                e2 = 2;
                ex1 = -1;
                ex2 = 0.5;
                ey = 0.3;
                h = 1;
                h1 = 1;
                h2 = 1;
                L = 3;
                l1 = 0.75;
                L1 = 3;
                l2 = 0.75;
                L2 = 3;
                R = 1.2;
                r1 = 0.5;
                isCircCol = false;
                // These pairs split each plan dimension so that Bu + Bb = B and Ll + Lp = L. With
                // B = 2, ey = 0.3, L = 3 and ex1 = -1, this gives Bu = 0.7, Bb = 1.3, Ll = 0.5 and
                // Lp = 2.5.
                Bu = B/2 - ey;
                Bb = B - Bu;
                Ll = L / 2 + ex1;
                Lp = L - Ll;
                // R minus the combined eccentricity: 1.2 - 1.044 ≈ 0.156 for the values above.
                De = R - Math.Sqrt(Math.Pow(ex1, 2) + Math.Pow(ey, 2));
            }
        }

        public double Resistance
        {
            get;
            set;
        }

        public EFoundationType eFoundationType
        {
            get;
            set;
        }

        public EConnectionType eConnectionType
        {
            get;
            set;
        }

        public EColumnType eColumnType
        {
            get;
            set;
        }

        /// <summary>
        /// Only consulted by SelectionType when eFoundationType is PileCap; otherwise it has no
        /// effect on the selection.
        /// </summary>
        public int NumberOfPiles
        {
            get;
            set;
        }

        public EC7.ViewModels.SelectionTypes SelectionType
        {
            get
            {
                // The combinations are tested in order and the first exact match wins; each branch
                // needs all three enums to agree.
                if (eFoundationType == EFoundationType.Pad && eConnectionType == EConnectionType.Rectangular && eColumnType == EColumnType.One)
                    return EC7.ViewModels.SelectionTypes.PadOne;
                if (eFoundationType == EFoundationType.Pad && eConnectionType == EConnectionType.Rectangular && eColumnType == EColumnType.Two)
                    return EC7.ViewModels.SelectionTypes.PadTwo;
                if (eFoundationType == EFoundationType.Pad && eConnectionType == EConnectionType.Circular && eColumnType == EColumnType.One)
                    return EC7.ViewModels.SelectionTypes.CircPadOne;
                if (eFoundationType == EFoundationType.Trapezoidal && eConnectionType == EConnectionType.Rectangular && eColumnType == EColumnType.One)
                    return EC7.ViewModels.SelectionTypes.TrapezPadOne;
                if (eFoundationType == EFoundationType.Trapezoidal && eConnectionType == EConnectionType.Rectangular && eColumnType == EColumnType.Two)
                    return EC7.ViewModels.SelectionTypes.TrapezPadTwo;
                if (eFoundationType == EFoundationType.Stepped && eConnectionType == EConnectionType.Rectangular && eColumnType == EColumnType.One)
                    return EC7.ViewModels.SelectionTypes.StepPadOne;
                if (eFoundationType == EFoundationType.Stepped && eConnectionType == EConnectionType.Rectangular && eColumnType == EColumnType.Two)
                    return EC7.ViewModels.SelectionTypes.StepPadTwo;
                if (eFoundationType == EFoundationType.Pad && eConnectionType == EConnectionType.Strip && eColumnType == EColumnType.One)
                    return EC7.ViewModels.SelectionTypes.Strip;
                if (eFoundationType == EFoundationType.Trapezoidal && eConnectionType == EConnectionType.Strip && eColumnType == EColumnType.One)
                    return EC7.ViewModels.SelectionTypes.TrapezStrip;
                if (eFoundationType == EFoundationType.Stepped && eConnectionType == EConnectionType.Strip && eColumnType == EColumnType.One)
                    return EC7.ViewModels.SelectionTypes.StepStrip;
                // Pile caps are recognised by foundation type and pile count alone, whatever
                // eConnectionType and eColumnType hold.
                if (eFoundationType == EFoundationType.PileCap && NumberOfPiles == 1)
                    return EC7.ViewModels.SelectionTypes.PileCapSimple;
                
                if (eFoundationType == EFoundationType.PileCap && NumberOfPiles == 2)
                    return EC7.ViewModels.SelectionTypes.PileCapPermuted;
                if (eFoundationType == EFoundationType.PileCap && NumberOfPiles == 3)
                    return EC7.ViewModels.SelectionTypes.PileCap3;


                // Any combination not listed above falls back to PadOne. Examples are a circular
                // connection on a trapezoidal or stepped foundation, two columns on a strip, or a
                // pile cap with a count other than 1 to 3. A later read can therefore differ from
                // what the stored enums describe.
                return EC7.ViewModels.SelectionTypes.PadOne;
            }
            set
            {
                // Each case writes the enums that the getter checks for that selection, so reading
                // back returns the value just set. A value with no case leaves the state
                // unchanged.
                switch (value)
                {
                    case EC7.ViewModels.SelectionTypes.PadOne:
                        this.eFoundationType = EFoundationType.Pad;
                        this.eConnectionType = EConnectionType.Rectangular;
                        this.eColumnType = EColumnType.One;
                        break;
                    case EC7.ViewModels.SelectionTypes.PadTwo:
                        this.eFoundationType = EFoundationType.Pad;
                        this.eConnectionType = EConnectionType.Rectangular;
                        this.eColumnType = EColumnType.Two;
                        break;
                    case EC7.ViewModels.SelectionTypes.TrapezPadOne:
                        this.eFoundationType = EFoundationType.Trapezoidal;
                        this.eConnectionType = EConnectionType.Rectangular;
                        this.eColumnType = EColumnType.One;
                        break;
                    case EC7.ViewModels.SelectionTypes.TrapezPadTwo:
                        this.eFoundationType = EFoundationType.Trapezoidal;
                        this.eConnectionType = EConnectionType.Rectangular;
                        this.eColumnType = EColumnType.Two;
                        break;
                    case EC7.ViewModels.SelectionTypes.CircPadOne:
                        this.eFoundationType = EFoundationType.Pad;
                        this.eConnectionType = EConnectionType.Circular;
                        this.eColumnType = EColumnType.One;
                        break;
                    case EC7.ViewModels.SelectionTypes.Strip:
                        this.eFoundationType = EFoundationType.Pad;
                        this.eConnectionType = EConnectionType.Strip;
                        this.eColumnType = EColumnType.One;
                        break;
                    case EC7.ViewModels.SelectionTypes.StepStrip:
                        this.eFoundationType = EFoundationType.Stepped;
                        this.eConnectionType = EConnectionType.Strip;
                        this.eColumnType = EColumnType.One;
                        break;
                    case EC7.ViewModels.SelectionTypes.TrapezStrip:
                        this.eFoundationType = EFoundationType.Trapezoidal;
                        this.eConnectionType = EConnectionType.Strip;
                        this.eColumnType = EColumnType.One;
                        break;
                    // The pile-cap cases leave eConnectionType as it was, so IsStrip, IsCircular
                    // and IsRectFoutingType keep reflecting the previous connection type.
                    case EC7.ViewModels.SelectionTypes.PileCapSimple:
                        this.eFoundationType = EFoundationType.PileCap;
                        NumberOfPiles = 1;
                        this.eColumnType = EColumnType.One;
                        break;
                    case EC7.ViewModels.SelectionTypes.PileCapPermuted:
                        this.eFoundationType = EFoundationType.PileCap;
                        NumberOfPiles = 2;
                        this.eColumnType = EColumnType.One;
                        break;
                    case EC7.ViewModels.SelectionTypes.PileCap3:
                        this.eFoundationType = EFoundationType.PileCap;
                        NumberOfPiles = 3;
                        this.eColumnType = EColumnType.One;
                        break;
                    case EC7.ViewModels.SelectionTypes.StepPadOne:
                        this.eFoundationType = EFoundationType.Stepped;
                        this.eConnectionType = EConnectionType.Rectangular;
                        this.eColumnType = EColumnType.One;
                        break;
                    case EC7.ViewModels.SelectionTypes.StepPadTwo:
                        this.eFoundationType = EFoundationType.Stepped;
                        this.eConnectionType = EConnectionType.Rectangular;
                        this.eColumnType = EColumnType.Two;
                        break;
                }
                // Raised even when the value matched no case. Only "SelectionType" is announced;
                // bindings on the enums, NumberOfPiles or the derived Is… properties are not
                // notified here.
                this.OnPropertyChanged("SelectionType");
            }
        }

        /// <summary>
        /// Backing field for SuperiorSelection; it starts null, and assignments raise a change
        /// notification.
        /// </summary>
        private EC7.ViewModels.SuperiorSelection selPartFocus;

        public EC7.ViewModels.SuperiorSelection SuperiorSelection
        {
            get { return selPartFocus; }
            set 
            {
                selPartFocus = value;
                this.OnPropertyChanged("SuperiorSelection");
            }
        }

        #region Names the calculation reads these values under

        /// <summary>The concrete material of the foundation.</summary>
        public BraveRex.Data.MaterialSelector Material { get { return ConcreteMaterial; } }

        /// <summary>
        /// Read-only views of the isFix… flags; changes must go through the original flag
        /// properties.
        /// </summary>
        public bool IsHFixed { get { return isFixh; } }
        public bool IsBFixed { get { return isFixB; } }
        public bool IsLFixed { get { return isFixL; } }
        public bool IsBuFixed { get { return isFixBu; } }
        public bool IsBbFixed { get { return isFixBb; } }
        public bool IsLpFixed { get { return isFixLp; } }

        public EConnectionType ConnectionType { get { return eConnectionType; } }
        public EFoundationType FoundationType { get { return eFoundationType; } }
        /// <summary>
        /// Shares its name with its enum type; inside this class, C# still resolves
        /// EFoundationType.Pad to the enum member.
        /// </summary>
        public EFoundationType EFoundationType { get { return eFoundationType; } }
        public EColumnType ColumnType { get { return eColumnType; } }

        /// <summary>
        /// The settable aliases write through to the stored field and are XmlIgnore, so XML output
        /// holds h, h1, h2, L, ex1 and ey once under their original names. The get-only aliases are
        /// skipped by XmlSerializer anyway.
        /// </summary>
        [System.Xml.Serialization.XmlIgnore] public double H { get { return h; } set { h = value; } }
        public double Height { get { return h; } }
        [System.Xml.Serialization.XmlIgnore] public double H1 { get { return h1; } set { h1 = value; } }
        [System.Xml.Serialization.XmlIgnore] public double H2 { get { return h2; } set { h2 = value; } }
        /// <summary>
        /// A is another name for the length L, not an area; assigning it changes L.
        /// </summary>
        [System.Xml.Serialization.XmlIgnore] public double A { get { return L; } set { L = value; } }
        public double WidthX { get { return L; } }
        public double WidthY { get { return B; } }
        public double Width { get { return B; } }
        public double ColumnWidthX { get { return l1; } }
        public EConnectionType eType { get { return eConnectionType; } }
        public double LengthColumn { get { return l1; } }
        public double WidthColumn { get { return b1; } }
        public double DiameterColumn { get { return 2 * r1; } }
        public double ColumnWidthY { get { return b1; } }
        public double lc { get { return l1; } }
        public double lb { get { return b1; } }
        [System.Xml.Serialization.XmlIgnore] public double ex { get { return ex1; } set { ex1 = value; } }
        [System.Xml.Serialization.XmlIgnore] public double ey1 { get { return ey; } set { ey = value; } }

        /// <summary>Diameter of a circular pad.</summary>
        [System.Xml.Serialization.XmlIgnore] public double D { get { return 2 * R; } set { R = value / 2; } }
        /// <summary>
        /// Reads isFixR, the flag that goes with R and hence with D.
        /// </summary>
        public bool IsDFixed { get { return isFixR; } }
        public bool IsLlFixed { get { return isFixLl; } }

        /// <summary>
        /// Both aliases recompute SelectionType on each read, with the same PadOne fallback.
        /// </summary>
        public EC7.ViewModels.SelectionTypes SelectedModel { get { return SelectionType; } }
        public EC7.ViewModels.SelectionTypes SelectionTypes { get { return SelectionType; } }
        /// <summary>
        /// These flags depend only on eConnectionType, so at most one of IsStrip, IsCircular and
        /// IsRectFoutingType is true; HaveCircleFoutingType always equals IsCircular.
        /// </summary>
        public bool IsStrip { get { return eConnectionType == EConnectionType.Strip; } }
        public bool IsCircular { get { return eConnectionType == EConnectionType.Circular; } }
        public bool HaveCircleFoutingType { get { return IsCircular; } }
        public bool IsRectFoutingType { get { return eConnectionType == EConnectionType.Rectangular; } }

        /// <summary>The foundation itself, as the sliding check reads its depth.</summary>
        public GeometryModel Foundation { get { return this; } }

        #endregion

        #region Values of other foundation layouts the calculation, viewer and report read

        /// <summary>
        /// These are independent auto-properties: nothing in this class derives or checks them, and
        /// they keep their default of zero, false or null until the calculation, viewer or report
        /// sets them.
        /// </summary>
        public EC7.ViewerModels.ElementShape Shape { get; set; }
        public bool ConstantVolume { get; set; }
        public bool isHmin { get; set; }
        public bool isAutoPermanentLoad { get; set; }
        public bool IsLmFixed { get; set; }
        public bool IsLuFixed { get; set; }
        public bool IsBlFixed { get; set; }
        public bool IsDcFixed { get; set; }
        public bool HasR { get; set; }
        public bool HasQ { get; set; }
        public bool HasP { get; set; }
        public bool HasT { get; set; }
        public double Lm { get; set; }
        public double LM { get; set; }
        public double Lu { get; set; }
        public double Bl { get; set; }
        public double LH { get; set; }
        public double L0 { get; set; }
        public double l0 { get; set; }
        public double dL { get; set; }
        public double eM { get; set; }
        public double e { get; set; }
        public double e1 { get; set; }
        public double a1 { get; set; }
        public double a2 { get; set; }
        public double D2 { get; set; }
        public double kz { get; set; }
        public double ĝD { get; set; }
        public double gd { get; set; }
        public double Gamma0d { get; set; }
        public double fc { get; set; }
        public double fur { get; set; }
        public double h0 { get; set; }
        /// <summary>Length of the one rectangle the two columns' faces make (as the bending step takes them), from the first column's outer face to the second's.</summary>
        public double lc_TwoColumn { get { return Math.Abs(ex2 - ex1) + (l1 + l2) / 2; } }
        public double MyxWithStability { get; set; }
        public double S { get; set; }
        public double HS { get; set; }
        /// <summary>
        /// Another write-through alias of h, like H, so a change through either is seen by H,
        /// Height and HC.
        /// </summary>
        [System.Xml.Serialization.XmlIgnore] public double HC { get { return h; } set { h = value; } }
        public double HR { get; set; }
        public double Q { get; set; }
        public double P { get; set; }
        public double T { get; set; }
        public double H3 { get; set; }
        public double H4 { get; set; }
        public double L3 { get; set; }
        public double L4 { get; set; }
        public double LP { get; set; }
        public double aDX { get; set; }
        public double aDY { get; set; }
        public double DiametreFoot { get; set; }
        public double UnSurDiametreFoot { get; set; }
        public double elongation { get; set; }
        public double GCj1 { get; set; }
        public double GCj2 { get; set; }
        public double VerConstruc { get; set; }
        public double HoriConstru { get; set; }
        public double Vmax { get; set; }
        public double Hmax { get; set; }
        public double Kinclin { get; set; }
        public double ConingFactor { get; set; }
        public double ExcentricityNoted { get; set; }
        public double Kc { get; set; }
        public double RatioKc { get; set; }
        public double Area { get; set; }
        public double FoundationArea { get; set; }
        public double Spacingmax { get; set; }
        public double ThicknessCover { get; set; }

        #endregion
    }
}
