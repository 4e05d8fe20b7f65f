/*
 * Holds one cross-section record with change-notified properties, and derives display text and
 * section values from its stored geometry. Most properties store a value and call
 * OnPropertyChanged with the property name. The string ones skip both steps when the value is
 * unchanged, while the double, DataCell and bool ones raise the event on every assignment. The
 * integer Type is matched against three small code lists to pick H-section, rectangular-tube or
 * circular-tube formulas for MSY, MSZ, Avy and Avz, which combine H, B, ES, EA, RA and SX.
 * FullName joins Name with the three Dim values, and its setter resets those values.
 */
#region Using directives

using BraveRex.Controls.Viewers;

using System;
using System.Linq;
using System.Text;

#endregion

namespace BraveRex.Data
{
    [Serializable]
    public partial class Section : BaseData
    {
        #region Properties
        #region Public

        /// <summary>
        /// Type is the section code tested against SectionHFilter, SectionRectTubeFilter and
        /// SectionCircleTubeFilter. A code in none of them, such as the default 0, makes MSY and
        /// MSZ return their stored cells and makes Avy and Avz return zero.
        /// </summary>
        public int Type
        {
            get { return m_Type; }
            set
            {
                if (m_Type == value) return;

                m_Type = value;

                OnPropertyChanged("Type");
            }
        }


        public string Database
        {
            get { return m_Database; }
            set
            {
                if (m_Database == value) return;

                m_Database = value;

                OnPropertyChanged("Database");
            }
        }


        public string Name
        {
            get { return m_Name; }
            set
            {
                if (m_Name == value) return;

                m_Name = value;

                OnPropertyChanged("Name");
            }
        }


        /// <summary>
        /// Kept out of XML serialization, so reading a saved record never runs the setter below,
        /// which would overwrite Name and zero all three dimensions.
        /// </summary>
        [System.Xml.Serialization.XmlIgnore]
        public string FullName
        {
            get
            {
                // Name starts the text. A zero Dim1 means no dimensions are shown at all, even
                // when Dim2 or Dim3 are set.
                var builder = new StringBuilder(m_Name);
                var empty = m_Dim1 == 0.0;

                if (empty) return builder.ToString();

                // Example: Name HE, Dim1 200, Dim2 10, Dim3 0 gives HE, the white space, 200,
                // xSeparator, 10 and then xWithZero.
                builder.Append(Workspace.WhiteSpace);
                builder.Append($"{m_Dim1}");

                empty = m_Dim2 == 0.0;

                if (!empty)
                {
                    builder.Append($"{xSeparator}{m_Dim2}");

                    // xWithZero marks that Dim2 is present but Dim3 is zero. It follows Dim2
                    // directly, and the Dim3 block below adds nothing in that case.
                    if (m_Dim3 == 0.0) builder.Append(xWithZero);
                }

                empty = m_Dim3 == 0.0;

                // Dim3 is appended whenever it is non-zero. So with Dim2 zero and Dim3 set, the
                // text runs Dim1, separator, Dim3, with no placeholder for the missing middle
                // value.
                if (!empty)
                {
                    builder.Append($"{xSeparator}{m_Dim3}");
                }

                return builder.ToString();
            }
            set
            {
                // An empty string is ignored. A value equal to the current composed text is a
                // no-op, so writing back the displayed name unchanged does not clear the
                // dimensions.
                if (value.Length < 1) return;

                if (FullName == value) return;

                // The whole text becomes Name and the dimensions are cleared, so afterwards the
                // getter returns exactly that text. Each of these assignments raises its own
                // change event before FullName's.
                Name = value;

                Dim1 = Dim2 = Dim3 = 0.0;

                OnPropertyChanged("FullName");
            }
        }


        public string Description
        {
            get { return m_Description; }
            set
            {
                if (m_Description == value) return;

                m_Description = value;

                OnPropertyChanged("Description");
            }
        }


        /// <summary>
        /// Unlike the string properties, Dim1, Dim2 and Dim3 raise a change on every assignment,
        /// even with the same value. FullName reads them and treats 0.0 as absent.
        /// </summary>
        public double Dim1
        {
            get { return m_Dim1; }
            set
            {
                m_Dim1 = value;

                OnPropertyChanged("Dim1");
            }
        }


        public double Dim2
        {
            get { return m_Dim2; }
            set
            {
                m_Dim2 = value;

                OnPropertyChanged("Dim2");
            }
        }


        public double Dim3
        {
            get { return m_Dim3; }
            set
            {
                m_Dim3 = value;

                OnPropertyChanged("Dim3");
            }
        }


        public string SectionDBUnits
        {
            get { return m_SectionDBUnits; }
            set
            {
                if (m_SectionDBUnits == value) return;

                m_SectionDBUnits = value;

                OnPropertyChanged("SectionDBUnits");
            }
        }


        public string LengthDBUnits
        {
            get { return m_LengthDBUnits; }
            set
            {
                if (m_LengthDBUnits == value) return;

                m_LengthDBUnits = value;

                OnPropertyChanged("LengthDBUnits");
            }
        }


        public string WeightDBUnits
        {
            get { return m_WeightDBUnits; }
            set
            {
                if (m_WeightDBUnits == value) return;

                m_WeightDBUnits = value;

                OnPropertyChanged("WeightDBUnits");
            }
        }


        /// <summary>
        /// H, B, EA, ES and RA feed MSY, MSZ, Avy and Avz. In those formulas ES is subtracted twice
        /// from H and EA twice from B, and the shear-area helpers receive ES as tf, EA as tw and RA
        /// as r.
        /// </summary>
        public DataCell H
        {
            get { return m_H; }
            set
            {
                m_H = value;

                OnPropertyChanged("H");
            }
        }


        public DataCell B
        {
            get { return m_B; }
            set
            {
                m_B = value;

                OnPropertyChanged("B");
            }
        }


        public DataCell EA
        {
            get { return m_EA; }
            set
            {
                m_EA = value;

                OnPropertyChanged("EA");
            }
        }


        public DataCell ES
        {
            get { return m_ES; }
            set
            {
                m_ES = value;

                OnPropertyChanged("ES");
            }
        }


        public DataCell B_2
        {
            get { return m_B_2; }
            set
            {
                m_B_2 = value;

                OnPropertyChanged("B_2");
            }
        }


        public DataCell ES_2
        {
            get { return m_ES_2; }
            set
            {
                m_ES_2 = value;

                OnPropertyChanged("ES_2");
            }
        }


        public DataCell RA
        {
            get { return m_RA; }
            set
            {
                m_RA = value;

                OnPropertyChanged("RA");
            }
        }


        public DataCell RS
        {
            get { return m_RS; }
            set
            {
                m_RS = value;

                OnPropertyChanged("RS");
            }
        }


        public DataCell GAP
        {
            get { return m_GAP; }
            set
            {
                m_GAP = value;

                OnPropertyChanged("GAP");
            }
        }


        /// <summary>
        /// VY with VPY, and VZ with VPZ, are the distance pairs that Wzp/Wzm and Wyp/Wym choose
        /// between.
        /// </summary>
        public DataCell VY
        {
            get { return m_VY; }
            set
            {
                m_VY = value;

                OnPropertyChanged("VY");
            }
        }


        public DataCell VPY
        {
            get { return m_VPY; }
            set
            {
                m_VPY = value;

                OnPropertyChanged("VPY");
            }
        }


        public DataCell VZ
        {
            get { return m_VZ; }
            set
            {
                m_VZ = value;

                OnPropertyChanged("VZ");
            }
        }


        public DataCell VPZ
        {
            get { return m_VPZ; }
            set
            {
                m_VPZ = value;

                OnPropertyChanged("VPZ");
            }
        }


        public DataCell GAMMA
        {
            get { return m_GAMMA; }
            set
            {
                m_GAMMA = value;

                OnPropertyChanged("GAMMA");
            }
        }


        public DataCell P1_L
        {
            get { return m_P1_L; }
            set
            {
                m_P1_L = value;

                OnPropertyChanged("P1_L");
            }
        }


        public DataCell P1_T
        {
            get { return m_P1_T; }
            set
            {
                m_P1_T = value;

                OnPropertyChanged("P1_T");
            }
        }


        public DataCell P2_L
        {
            get { return m_P2_L; }
            set
            {
                m_P2_L = value;

                OnPropertyChanged("P2_L");
            }
        }


        public DataCell P2_T
        {
            get { return m_P2_T; }
            set
            {
                m_P2_T = value;

                OnPropertyChanged("P2_T");
            }
        }


        public DataCell P3_L
        {
            get { return m_P3_L; }
            set
            {
                m_P3_L = value;

                OnPropertyChanged("P3_L");
            }
        }


        public DataCell P3_T
        {
            get { return m_P3_T; }
            set
            {
                m_P3_T = value;

                OnPropertyChanged("P3_T");
            }
        }


        public DataCell P4_L
        {
            get { return m_P4_L; }
            set
            {
                m_P4_L = value;

                OnPropertyChanged("P4_L");
            }
        }


        public DataCell P4_T
        {
            get { return m_P4_T; }
            set
            {
                m_P4_T = value;

                OnPropertyChanged("P4_T");
            }
        }


        public DataCell A_1
        {
            get { return m_A_1; }
            set
            {
                m_A_1 = value;

                OnPropertyChanged("A_1");
            }
        }


        public DataCell A_2
        {
            get { return m_A_2; }
            set
            {
                m_A_2 = value;

                OnPropertyChanged("A_2");
            }
        }


        public DataCell SURF
        {
            get { return m_SURF; }
            set
            {
                m_SURF = value;

                OnPropertyChanged("SURF");
            }
        }


        /// <summary>
        /// SX is passed as the area A to every shear-area helper behind Avy and Avz.
        /// </summary>
        public DataCell SX
        {
            get { return m_SX; }
            set
            {
                m_SX = value;

                OnPropertyChanged("SX");
            }
        }


        public DataCell IX
        {
            get { return m_IX; }
            set
            {
                m_IX = value;

                OnPropertyChanged("IX");
            }
        }


        /// <summary>
        /// IY and IZ are divided by the VZ/VPZ and VY/VPY distances in Wyp, Wym, Wzp and Wzm.
        /// </summary>
        public DataCell IY
        {
            get { return m_IY; }
            set
            {
                m_IY = value;

                OnPropertyChanged("IY");
            }
        }


        public DataCell IZ
        {
            get { return m_IZ; }
            set
            {
                m_IZ = value;

                OnPropertyChanged("IZ");
            }
        }


        public DataCell TORS
        {
            get { return m_TORS; }
            set
            {
                m_TORS = value;

                OnPropertyChanged("TORS");
            }
        }


        public DataCell SY
        {
            get { return m_SY; }
            set
            {
                m_SY = value;

                OnPropertyChanged("SY");
            }
        }


        public DataCell SZ
        {
            get { return m_SZ; }
            set
            {
                m_SZ = value;

                OnPropertyChanged("SZ");
            }
        }


        /// <summary>
        /// A non-zero stored value always wins. A zero one is replaced, for the three recognised
        /// shapes, by a value computed from the current geometry. Storing a zero cell therefore
        /// brings the computed value back. When written by XML serialization, the getter's computed
        /// value is what gets saved, so it reads back as a stored value.
        /// </summary>
        public DataCell MSY
        {
            get
            {
                if (SectionHFilter.Contains(Type))
                {
                    // H - section.
                    if (m_MSY.Value != 0.0) return m_MSY;

                    // Flange part plus web part: ES * B * (H - ES) + EA * (H - 2*ES)^2 / 4. For
                    // H=200, B=100, ES=10, EA=6 this gives 190000 + 48600 = 238600.
                    return (DataCell)((double)ES * (double)B * ((double)H - (double)ES) +
                                      (double)EA * Math.Pow((double)H - 2 * (double)ES, 2) / 4);
                }
                // Rectangular tube: the outer B by H rectangle minus the inner (B - 2EA) by (H -
                // 2ES) one, each taken as width times height squared, over 4. Example H=100, B=50,
                // ES=5, EA=5: (500000 - 40*8100)/4 = 44000.
                if (SectionRectTubeFilter.Contains(Type))
                {
                    // Rectangular tube.
                    if (m_MSY.Value != 0.0) return m_MSY;

                    return (DataCell)(((double)B * Math.Pow((double)H, 2) -
                                       ((double)B - (double)EA * 2) * Math.Pow((double)H - (double)ES * 2, 2)) / 4);
                }
                // Circular tube uses H and ES only: (H^3 - (H - 2ES)^3)/6. Example H=100, ES=5:
                // (1000000 - 729000)/6 ≈ 45166.7.
                if (SectionCircleTubeFilter.Contains(Type))
                {
                    // Circular tube.
                    if (m_MSY.Value != 0.0) return m_MSY;

                    return (DataCell)((Math.Pow((double)H, 3) - Math.Pow((double)H - (double)ES * 2, 3)) / 6);
                }

                // Other type codes get the stored cell unchanged, zero included.
                return m_MSY;
            }
            set
            {
                m_MSY = value;

                OnPropertyChanged("MSY");
            }
        }


        /// <summary>
        /// Mirrors MSY with the axes swapped: B takes H's place and EA takes ES's. Again, a
        /// non-zero stored value is returned before any formula is tried.
        /// </summary>
        public DataCell MSZ
        {
            get
            {
                // H-section example with H=200, B=100, ES=10, EA=6: 10000*10/2 + 180*36/4 = 50000
                // + 1620 = 51620.
                if (SectionHFilter.Contains(Type))
                {
                    // H - section.
                    if (m_MSZ.Value != 0.0) return m_MSZ;

                    // Flange part plus web part: ES * B^2 / 2 + (H - 2*ES) * EA^2 / 4.
                    return
                        (DataCell)(Math.Pow((double)B, 2) * (double)ES / 2 +
                                   ((double)H - 2 * (double)ES) * Math.Pow((double)EA, 2) / 4);
                }
                // Rectangular tube: (H*B^2 - (H - 2ES)*(B - 2EA)^2)/4. With H=100, B=50, ES=EA=5
                // this is (250000 - 90*1600)/4 = 26500.
                if (SectionRectTubeFilter.Contains(Type))
                {
                    // Rectangular tube.
                    if (m_MSZ.Value != 0.0) return m_MSZ;

                    return (DataCell)(((double)H * Math.Pow((double)B, 2) -
                                       ((double)H - (double)ES * 2) * Math.Pow((double)B - (double)EA * 2, 2)) / 4);
                }
                // The circular tube reads B and EA here where MSY reads H and ES, so the two agree
                // only when B equals H and EA equals ES.
                if (SectionCircleTubeFilter.Contains(Type))
                {
                    // Circular tube.
                    if (m_MSZ.Value != 0.0) return m_MSZ;

                    return (DataCell)((Math.Pow((double)B, 3) - Math.Pow((double)B - (double)EA * 2, 3)) / 6);
                }

                return m_MSZ;
            }
            set
            {
                m_MSZ = value;

                OnPropertyChanged("MSZ");
            }
        }


        public DataCell SHEAR_QY
        {
            get { return m_SHEAR_QY; }
            set
            {
                m_SHEAR_QY = value;

                OnPropertyChanged("SHEAR_QY");
            }
        }


        public DataCell SHEAR_QZ
        {
            get { return m_SHEAR_QZ; }
            set
            {
                m_SHEAR_QZ = value;

                OnPropertyChanged("SHEAR_QZ");
            }
        }


        public DataCell MASS
        {
            get { return m_MASS; }
            set
            {
                m_MASS = value;

                OnPropertyChanged("MASS");
            }
        }


        public DataCell IOMEGA
        {
            get { return m_IOMEGA; }
            set
            {
                m_IOMEGA = value;

                OnPropertyChanged("IOMEGA");
            }
        }


        public bool IS_THIN
        {
            get { return m_IS_THIN; }
            set
            {
                m_IS_THIN = value;

                OnPropertyChanged("IS_THIN");
            }
        }


        /// <summary>
        /// Computed on every read and never stored, so it is kept out of XML. Each shape passes SX
        /// as the area, and unrecognised codes give 0.
        /// </summary>
        [System.Xml.Serialization.XmlIgnore]
        public DataCell Avy
        {
            get
            {
                // H-section example: SX=5000, B=100, ES=10, EA=6, RA=12 gives 5000 - 2000 + 30*10
                // = 3300.
                if (
                    SectionHFilter.Contains(
                        Type))
                {
                    // H-section.
                    return
                        (DataCell)
                        ShearAreaHSectionY((double)SX, (double)B, (double)ES, (double)EA, (double)RA);
                }
                // Circular example: SX=3000 gives 6000/π ≈ 1909.9, the same as Avz for that shape.
                if (SectionCircleTubeFilter.Contains(Type))
                {
                    // Circular tube.
                    return
                        (DataCell)
                        ShearAreaCircleTubeY((double)SX);
                }
                // Rectangular example: SX=2000, H=100, B=50 gives 2000*100/150 ≈ 1333.3. Together
                // with Avz's 666.7, the two shares add back to SX.
                if (SectionRectTubeFilter.Contains(Type))
                {
                    // Rectangular tube.
                    return
                        (DataCell)
                        ShearAreaRectTubeY((double)SX, (double)H, (double)B);
                }
                return (DataCell)0.0;
            }
        }


        [System.Xml.Serialization.XmlIgnore]
        public DataCell Avz
        {
            get
            {
                // H-section example: SX=5000, H=200, ES=10, EA=6, RA=12 gives 5000 - 1200 + 2*22*6
                // = 4064.
                if (
                    SectionHFilter.Contains(
                        Type))
                {
                    // H-section.
                    return
                        (DataCell)
                        ShearAreaHSectionZ((double)SX, (double)H, (double)ES, (double)EA, (double)RA);
                }
                if (SectionCircleTubeFilter.Contains(Type))
                {
                    // Circular tube.
                    return
                        (DataCell)
                        ShearAreaCircleTubeZ((double)SX);
                }
                // Arguments are B then H, so the share is SX*B/(B+H), the complement of Avy's
                // SX*H/(H+B).
                if (SectionRectTubeFilter.Contains(Type))
                {
                    // Rectangular tube.
                    return
                        (DataCell)
                        ShearAreaRectTubeZ((double)SX, (double)B, (double)H);
                }
                return (DataCell)0.0;
            }
        }


        /// <summary>
        /// The smaller of VPZ and VZ gives the larger modulus, and Wym below uses the larger
        /// distance. Example IY=2000, VZ=100, VPZ=80: Wyp=25, Wym=20. A zero distance makes the
        /// double division give infinity instead of throwing.
        /// </summary>
        [System.Xml.Serialization.XmlIgnore]
        public DataCell Wyp => (DataCell)((double)IY / Math.Min((double)VPZ, (double)VZ));


        [System.Xml.Serialization.XmlIgnore]
        public DataCell Wym => (DataCell)((double)IY / Math.Max((double)VPZ, (double)VZ));


        /// <summary>
        /// Same pattern about the other axis: IZ over the smaller (Wzp) or larger (Wzm) of VPY and
        /// VY.
        /// </summary>
        [System.Xml.Serialization.XmlIgnore]
        public DataCell Wzp => (DataCell)((double)IZ / Math.Min((double)VPY, (double)VY));


        [System.Xml.Serialization.XmlIgnore]
        public DataCell Wzm => (DataCell)((double)IZ / Math.Max((double)VPY, (double)VY));
        #endregion
        #endregion

        #region Methods
        #region Public

        /// <summary>
        /// Returns the composed FullName, so anything formatting the object as text shows the
        /// dimensions too.
        /// </summary>
        public override string ToString()
        {
            return FullName;
        }
        #endregion
        #endregion

        #region Fields

        private int m_Type;

        private string
            m_Database, m_Name;

        /// <summary>
        /// Static and read-only, so they are set once for the type and shared by every instance.
        /// FullName uses them as the dimension separator and as the marker for a zero Dim3.
        /// </summary>
        private static readonly string
            xSeparator,
            xWithZero;

        private string m_Description;

        /// <summary>
        /// Zero, which is also the default, is the no-dimension value for FullName, so a new
        /// section shows only its name.
        /// </summary>
        private double
            m_Dim1,
            m_Dim2,
            m_Dim3;

        private string
            m_SectionDBUnits,
            m_LengthDBUnits,
            m_WeightDBUnits;

        /// <summary>
        /// Raw storage for the DataCell properties. m_MSY and m_MSZ may hold zero, which their
        /// getters treat as a request to compute from geometry for recognised types.
        /// </summary>
        private DataCell
            m_H,
            m_B,
            m_EA,
            m_ES,
            m_B_2,
            m_ES_2,
            m_RA,
            m_RS,
            m_GAP,
            m_VY,
            m_VPY,
            m_VZ,
            m_VPZ,
            m_GAMMA,
            m_P1_L,
            m_P1_T,
            m_P2_L,
            m_P2_T,
            m_P3_L,
            m_P3_T,
            m_P4_L,
            m_P4_T,
            m_A_1,
            m_A_2,
            m_SURF,
            m_SX,
            m_IX,
            m_IY,
            m_IZ,
            m_TORS,
            m_SY,
            m_SZ,
            m_MSY,
            m_MSZ,
            m_SHEAR_QY,
            m_SHEAR_QZ,
            m_MASS,
            m_IOMEGA;

        private bool
            m_IS_THIN;
        #endregion

        #region Utility
        #region Private

        /// <summary>
        /// Each read builds a new array, and Linq Contains scans it. -1 is included, so that code
        /// is treated as an H-section. The three lists share no codes, so the order of checks in
        /// the getters does not change results.
        /// </summary>
        private int[] SectionHFilter =>
            new[]
            {
                -1,
                10,
                11,
                12,
                13,
                14,
                15,
                20,
                21,
                22,
                23,
                24,
                25,
                30
            };


        /// <summary>
        /// Code 36 alone selects the circular-tube formulas.
        /// </summary>
        private int[] SectionCircleTubeFilter =>
            new[]
            {
                36
            };


        /// <summary>
        /// Rectangular (box) tubes: the code between the H-sections and the circular tube.
        /// </summary>
        private int[] SectionRectTubeFilter =>
            new[]
            {
                35
            };


        /// <summary>
        /// Removes two b by tf strips from A and adds back a strip of width tw + 2r by tf. The
        /// caller passes SX, B, ES, EA and RA.
        /// </summary>
        private static double
            ShearAreaHSectionY(double A,
               double
                   b,
               double
                   tf,
               double
                   tw,
               double
                   r) => A - 2.0 * b * tf + (tw + 2.0 * r) * tf;


        /// <summary>
        /// Gives 2A/π. ShearAreaCircleTubeZ is the same expression, so both axes get equal areas.
        /// </summary>
        private static double
            ShearAreaCircleTubeY(double
                   A
               ) =>
            2.0 * A /
            Math.PI;


        /// <summary>
        /// Takes the share h/(h+b) of A.
        /// </summary>
        private static double
            ShearAreaRectTubeY(double A,
               double
                   h,
               double
                   b) => A * h / (h + b);


        /// <summary>
        /// Removes h*tw from A and adds back 2*(tf + r)*tw. The caller passes SX, H, ES, EA and RA.
        /// </summary>
        private static double
            ShearAreaHSectionZ(double A,
               double
                   h,
               double
                   tf,
               double
                   tw,
               double
                   r) => A - h * tw + 2.0 * (tf + r) * tw;


        private static double
            ShearAreaCircleTubeZ(double
                   A
               ) =>
            2.0 * A /
            Math.PI;


        /// <summary>
        /// Takes the share b/(b+h) of A, so the Y and Z results for one tube sum to A.
        /// </summary>
        private static double
            ShearAreaRectTubeZ(double A,
               double
                   b,
               double
                   h) => A * b / (b + h);
        #endregion
        #endregion
    }
}
