using System;
using System.Collections.Generic;

namespace EC7.Models
{
    public class GeometryModel : ModelBase
    {
        public BraveRex.Data.MaterialSelector ConcreteMaterial
        {
            get;
            set;
        }

        /// <summary>
        /// The isFix* flags are stored next to their dimensions (h, B, L, R, Bu, Bb, Ll, Lp, De)
        /// and mark which values count as fixed. This class does not enforce them; the setters
        /// accept any value whatever the flag says.
        /// </summary>
        public bool isFixh
        {
            get;
            set;
        }

        public double ey
        {
            get;
            set;
        }

        public double l1
        {
            get;
            set;
        }

        public double b1
        {
            get;
            set;
        }

        public double ex1
        {
            get;
            set;
        }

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

        public List<PileData> Piles
        {
            get;
            set;
        }

        private PileCapsGeneral pcg = null;

        /// <summary>
        /// Created on first read, so the getter never returns null. Assigning null makes the next
        /// read create a fresh, empty PileCapsGeneral.
        /// </summary>
        public PileCapsGeneral PCG
        {
            get 
            {  
                if (pcg == null)
                    pcg = new PileCapsGeneral();
                return pcg;
            }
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
                // Bu and Ll must be computed before Bb and Lp, because those are the remainders of
                // B and L. With B = 2 and ey = 0.3, Bu = 1 - 0.3 = 0.7 and Bb = 2 - 0.7 = 1.3.
                Bu = B/2 - ey;
                Bb = B - Bu;
                // With L = 3 and ex1 = -1, Ll = 1.5 - 1 = 0.5 and Lp = 3 - 0.5 = 2.5. A negative
                // ex1 shortens Ll.
                Ll = L / 2 + ex1;
                Lp = L - Ll;
                // Same distance as exy, taken from R. ex1 and ey have to be assigned above this
                // line. With R = 1.2, ex1 = -1 and ey = 0.3, De = 1.2 - sqrt(1.09) ≈ 0.156.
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

        public int NumberOfPiles
        {
            get;
            set;
        }

        /// <summary>
        /// Maps the three type enums plus NumberOfPiles to one selection value and back. Setting
        /// then reading gives back the same value for every case the setter handles.
        /// </summary>
        public EC7.ViewModels.SelectionTypes SelectionType
        {
            get
            {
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
                // Pile cap selections are chosen by NumberOfPiles alone; connection and column
                // type are not checked here. These checks come after all Pad, Trapezoidal and
                // Stepped cases, but the foundation types differ, so their order does not change
                // the result.
                if (eFoundationType == EFoundationType.PileCap && NumberOfPiles == 1)
                    return EC7.ViewModels.SelectionTypes.PileCapSimple;
                
                if (eFoundationType == EFoundationType.PileCap && NumberOfPiles == 2)
                    return EC7.ViewModels.SelectionTypes.PileCapPermuted;
                if (eFoundationType == EFoundationType.PileCap && NumberOfPiles == 3)
                    return EC7.ViewModels.SelectionTypes.PileCap3;


                // Fallback for any combination not listed above, for example a pile cap with 4
                // piles or a circular two-column pad. Such states read back as PadOne even though
                // the enum fields stay as they are.
                return EC7.ViewModels.SelectionTypes.PadOne;
            }
            set
            {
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
                    // Pile cap cases set NumberOfPiles and the column type but leave
                    // eConnectionType as it was. The getter ignores it for pile caps, so the round
                    // trip still returns the same selection.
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
                // Raised only for SelectionType, even when the value matches no case and nothing
                // changed. Listeners of eFoundationType, eConnectionType, eColumnType or
                // NumberOfPiles get no notification of their own, because those are plain
                // auto-properties.
                this.OnPropertyChanged("SelectionType");
            }
        }

        private EC7.ViewModels.SuperiorSelection selPartFocus;

        public EC7.ViewModels.SuperiorSelection SuperiorSelection
        {
            // Stored in selPartFocus. The setter raises the change notification on every
            // assignment, even when the value is unchanged.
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

        public bool IsHFixed { get { return isFixh; } }
        public bool IsBFixed { get { return isFixB; } }
        public bool IsLFixed { get { return isFixL; } }
        public bool IsBuFixed { get { return isFixBu; } }
        public bool IsBbFixed { get { return isFixBb; } }
        public bool IsLpFixed { get { return isFixLp; } }

        public EConnectionType ConnectionType { get { return eConnectionType; } }
        public EFoundationType FoundationType { get { return eFoundationType; } }
        public EFoundationType EFoundationType { get { return eFoundationType; } }
        public EColumnType ColumnType { get { return eColumnType; } }

        #endregion
    }
}
