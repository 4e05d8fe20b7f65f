/*
 * Holds the settings for a concrete calculation (safety factors, reinforcement ratio limits,
 * crack-width limit, environment class, construction-class criteria and cover deltas) and derives
 * minimum and nominal cover from them. ConstructionClass starts from a static base, adjusts it by
 * the criteria flags and clamps the result to 1..6. ComputeCmin turns that class, the environment
 * class and a culture into a cover value through static tables. ComputeCnom adds the deviation
 * allowance to that cover and compares the sum with an uneven-surface allowance. Cnom is stored
 * rather than derived, so it changes only when CalculateCnom, the constructor or the thickness and
 * national-annex handlers recompute it. Most setters raise change notifications, often several per
 * change, and the ConstructionStandard setter rebuilds static name maps shared by every instance.
 */
using BraveRex.Common;
using BraveRex.Data;
using BraveRex.TechnicalDrawing;
using System;
using System.Collections.ObjectModel;
using System.Globalization;
using System.Xml.Serialization;

namespace EC2.Data
{
    public partial class CalculationData : BaseData
    {
        /// <summary>
        /// Starts at 1.4; OnNationalAnnexChanged sets it to 1.4 or 1.5 depending on the standard's
        /// name.
        /// </summary>
        private DataCell m_SafetyC;

        /// <summary>
        /// Starts at 1.15 and is reset to 1.15 by OnNationalAnnexChanged whatever the standard.
        /// </summary>
        private DataCell m_SafetyS;

        private DataCell m_AlphaCC;

        /// <summary>
        /// Chooses whether RoMin and RoMax return fixed values (Beam) or the user fields below
        /// (User).
        /// </summary>
        private CalculationData.ReinforcementType m_Reinforcement;

        /// <summary>
        /// Backing value for RoMin when Reinforcement is User; it is kept while Beam is selected,
        /// so switching back restores it.
        /// </summary>
        private DataCell m_UserRoMin;

        private DataCell m_UserRoMax;

        /// <summary>
        /// Only stored and notified here; the cover and crack-width logic read m_Enviroment1
        /// instead.
        /// </summary>
        private CalculationData.EnviromentClass m_Enviroment;

        /// <summary>
        /// Drives Wmax, the cover lookups and the displayed class names; its integer value indexes
        /// s_EnviromentCover and the columns of s_CoverTable.
        /// </summary>
        private CalculationData.EnviromentClass1 m_Enviroment1;

        /// <summary>
        /// Returned by Wmax only for User or any environment not listed in its switch.
        /// </summary>
        private DataCell m_UserWmax;

        private DataCell m_Coefficient1;

        private DataCell m_Coefficient2;

        private DataCell m_Coefficient3;

        private CalculationData.SteelType m_Steel;

        /// <summary>
        /// Deviation allowance that ComputeCnom adds to cmin; the default is 0.01.
        /// </summary>
        private DataCell m_DeltaCdev;

        /// <summary>
        /// ComputeCmin starts from m_DeltaCdury minus m_DeltaCdurst minus m_DeltaCduradd; all three
        /// start as default DataCells.
        /// </summary>
        private DataCell m_DeltaCdury;

        private DataCell m_DeltaCdurst;

        private DataCell m_DeltaCduradd;

        /// <summary>
        /// Cover per environment class, indexed by (int)EnviromentClass1; it replaces s_CoverTable
        /// when the culture name passes the first prefix check in ComputeCmin.
        /// </summary>
        private static double[] s_EnviromentCover;

        /// <summary>
        /// Two-dimensional cover table: the row is the construction class minus one (0..5 for
        /// classes 1..6) and the column is (int)EnviromentClass1.
        /// </summary>
        private static double[,] s_CoverTable;

        /// <summary>
        /// Static starting class, shared by every instance, which ConstructionClass raises and
        /// lowers.
        /// </summary>
        private static int s_BaseConstructionClass;

        /// <summary>
        /// Criteria 1, 11 and 12 form a group whose setters leave at most one of them set; of the
        /// three, only Criteria1 changes ConstructionClass.
        /// </summary>
        private bool m_ConstructionClassCriteria1;

        private bool m_ConstructionClassCriteria11;

        private bool m_ConstructionClassCriteria12;

        private bool m_ConstructionClassCriteria2;

        private bool m_ConstructionClassCriteria3;

        private bool m_ConstructionClassCriteria4;

        /// <summary>
        /// The field and the property share this value, and writing the field directly skips the
        /// notification. The material handlers set it false for euro concrete and then derive
        /// criterion 2 themselves.
        /// </summary>
        public bool m_IsConstructionClassCriteria2Manual;

        /// <summary>
        /// Lower bound for cmin in ComputeCmin, except on the s_EnviromentCover path; it starts at
        /// 0.012 and OnThicknessChanged replaces it.
        /// </summary>
        private double m_BarThickness;

        /// <summary>
        /// Turns on the uneven-surface allowance in ComputeCnom; m_UnevenSurface1 and
        /// m_UnevenSurface2 are kept opposite by their setters and pick the smaller or the larger
        /// allowance.
        /// </summary>
        private bool m_UnevenSurfaces;

        private bool m_UnevenSurface1;

        private bool m_UnevenSurface2;

        /// <summary>
        /// Only stored and notified in this class.
        /// </summary>
        private bool m_UseCnom;

        /// <summary>
        /// A stored result, not a live value. The thickness, material and national-annex handlers
        /// also read its sign to decide whether a null event is ignored.
        /// </summary>
        private DataCell m_Cnom;

        /// <summary>
        /// Null means ConstructionStandard falls back to the application's current national annex.
        /// </summary>
        private CultureInfo m_ConstructionStandard;

        public CalculationData() : base()
        {
            // When this flag check returns true the constructor returns at once, so none of the
            // defaults below are set and every DataCell field stays null.
            if (OCJMNCOPBLKPCMPFDOHJFJFPLCDKOMNBKDGK.BEEIBCCMONLOHDHGOJDAKHLPFIJHGBBNCIOG.MNGAFBCPJCAPDECEPLLFCJPMPMMLGGEELMCL(412))
            {
                return;
            }

            PDPHLLHNKJMIDMCAEKLBNDDOBDBNNAPHNCKH.OOLGACIPNHKMMHEGJDGFLKCBAHHMBKHANPGO.SLV0fFIsptsZtjvFft17();
            m_SafetyC = new DataCell(1.4d);
            m_SafetyS = new DataCell(1.15d);
            m_AlphaCC = new DataCell(1d);
            m_Reinforcement = CalculationData.ReinforcementType.User;
            m_UserRoMin = new DataCell(0.0012d);
            m_UserRoMax = new DataCell(0.04d);
            m_UserWmax = new DataCell(0.0004d);
            m_Coefficient1 = new DataCell(1d);
            m_Coefficient2 = new DataCell(1d);
            m_Coefficient3 = new DataCell(0.7d);
            m_DeltaCdev = new DataCell(0.01d);
            // Default cells for the three durability deltas, which ComputeCmin casts to double.
            m_DeltaCdury = new DataCell();
            m_DeltaCdurst = new DataCell();
            m_DeltaCduradd = new DataCell();
            // Criterion 12 starts selected within its group, so Criteria1 is off and adds nothing
            // to the class.
            m_ConstructionClassCriteria12 = true;
            m_IsConstructionClassCriteria2Manual = true;
            m_BarThickness = 0.012d;
            m_UnevenSurface1 = true;
            // Assigned straight to the field; the line after InitializeInstance overwrites it with
            // the computed value.
            m_Cnom = new DataCell(-0.01d);
            InitializeInstance(this);
            // Runs after InitializeInstance so it reads the set-up class, environment and
            // standard; writing the field avoids the Cnom setter's notification during
            // construction.
            m_Cnom = (DataCell)ComputeCnom(ConstructionClass, Enviroment1, ConstructionStandard);
        }

        public DataCell SafetyC
        {
            get
            {
                return this.m_SafetyC;
            }

            set
            {
                // Reference comparison: assigning an equal but distinct DataCell still counts as a
                // change and notifies.
                if ((object)this.m_SafetyC != (object)value)
                {
                    this.m_SafetyC = value;
                    this.OnPropertyChanged(OCJMNCOPBLKPCMPFDOHJFJFPLCDKOMNBKDGK.BEEIBCCMONLOHDHGOJDAKHLPFIJHGBBNCIOG.FFOHOPFCEFIGBDCBAJLKKNMGIHLKBOFMLEFI(3318));
                }
            }
        }

        public DataCell SafetyS
        {
            get
            {
                return this.m_SafetyS;
            }

            set
            {
                if ((object)this.m_SafetyS != (object)value)
                {
                    this.m_SafetyS = value;
                    this.OnPropertyChanged(OCJMNCOPBLKPCMPFDOHJFJFPLCDKOMNBKDGK.BEEIBCCMONLOHDHGOJDAKHLPFIJHGBBNCIOG.FFOHOPFCEFIGBDCBAJLKKNMGIHLKBOFMLEFI(3336));
                }
            }
        }

        public DataCell AlphaCC
        {
            get
            {
                return this.m_AlphaCC;
            }

            set
            {
                if ((object)this.m_AlphaCC != (object)value)
                {
                    this.m_AlphaCC = value;
                    this.OnPropertyChanged(OCJMNCOPBLKPCMPFDOHJFJFPLCDKOMNBKDGK.BEEIBCCMONLOHDHGOJDAKHLPFIJHGBBNCIOG.FFOHOPFCEFIGBDCBAJLKKNMGIHLKBOFMLEFI(3354));
                }
            }
        }

        public CalculationData.ReinforcementType Reinforcement
        {
            get
            {
                return this.m_Reinforcement;
            }

            set
            {
                if (this.m_Reinforcement != value)
                {
                    // Three notifications follow, since RoMin and RoMax read this field and what
                    // they return changes with it.
                    this.m_Reinforcement = value;
                    this.OnPropertyChanged(OCJMNCOPBLKPCMPFDOHJFJFPLCDKOMNBKDGK.BEEIBCCMONLOHDHGOJDAKHLPFIJHGBBNCIOG.FFOHOPFCEFIGBDCBAJLKKNMGIHLKBOFMLEFI(3372));
                    this.OnPropertyChanged(OCJMNCOPBLKPCMPFDOHJFJFPLCDKOMNBKDGK.BEEIBCCMONLOHDHGOJDAKHLPFIJHGBBNCIOG.FFOHOPFCEFIGBDCBAJLKKNMGIHLKBOFMLEFI(3402));
                    this.OnPropertyChanged(OCJMNCOPBLKPCMPFDOHJFJFPLCDKOMNBKDGK.BEEIBCCMONLOHDHGOJDAKHLPFIJHGBBNCIOG.FFOHOPFCEFIGBDCBAJLKKNMGIHLKBOFMLEFI(3416));
                }
            }
        }

        /// <summary>
        /// For Beam a new fixed cell is built on each read; otherwise the user value is returned.
        /// Being XmlIgnore'd, the value is serialized through UserRoMin instead.
        /// </summary>
        [XmlIgnore()]
        public DataCell RoMin
        {
            get
            {
                if (this.m_Reinforcement == CalculationData.ReinforcementType.Beam)
                {
                    return new DataCell(0.0012d);
                }

                return this.m_UserRoMin;
            }

            set
            {
                // Writes are dropped unless Reinforcement is User, so setting RoMin while Beam is
                // selected does nothing.
                if (this.m_Reinforcement != CalculationData.ReinforcementType.User)
                {
                    return;
                }

                if ((object)this.m_UserRoMin != (object)value)
                {
                    this.m_UserRoMin = value;
                    this.OnPropertyChanged(OCJMNCOPBLKPCMPFDOHJFJFPLCDKOMNBKDGK.BEEIBCCMONLOHDHGOJDAKHLPFIJHGBBNCIOG.FFOHOPFCEFIGBDCBAJLKKNMGIHLKBOFMLEFI(3430));
                }
            }
        }

        /// <summary>
        /// Same pattern as RoMin, with 0.04 as the fixed Beam value and UserRoMax as the serialized
        /// backing.
        /// </summary>
        [XmlIgnore()]
        public DataCell RoMax
        {
            get
            {
                if (this.m_Reinforcement == CalculationData.ReinforcementType.Beam)
                {
                    return new DataCell(0.04d);
                }

                return this.m_UserRoMax;
            }

            set
            {
                if (this.m_Reinforcement != CalculationData.ReinforcementType.User)
                {
                    return;
                }

                if ((object)this.m_UserRoMax != (object)value)
                {
                    this.m_UserRoMax = value;
                    this.OnPropertyChanged(OCJMNCOPBLKPCMPFDOHJFJFPLCDKOMNBKDGK.BEEIBCCMONLOHDHGOJDAKHLPFIJHGBBNCIOG.FFOHOPFCEFIGBDCBAJLKKNMGIHLKBOFMLEFI(3444));
                }
            }
        }

        /// <summary>
        /// Because RoMin is excluded from XML serialization, the stored value travels through this
        /// property, whose setter skips both the reinforcement check and the notification.
        /// </summary>
        public DataCell UserRoMin
        {
            get
            {
                return this.m_UserRoMin;
            }

            set
            {
                this.m_UserRoMin = value;
            }
        }

        public DataCell UserRoMax
        {
            get
            {
                return this.m_UserRoMax;
            }

            set
            {
                this.m_UserRoMax = value;
            }
        }

        public CalculationData.EnviromentClass Enviroment
        {
            get
            {
                return this.m_Enviroment;
            }

            set
            {
                if (this.m_Enviroment != value)
                {
                    this.m_Enviroment = value;
                    this.OnPropertyChanged(OCJMNCOPBLKPCMPFDOHJFJFPLCDKOMNBKDGK.BEEIBCCMONLOHDHGOJDAKHLPFIJHGBBNCIOG.FFOHOPFCEFIGBDCBAJLKKNMGIHLKBOFMLEFI(3458));
                }
            }
        }

        public CalculationData.EnviromentClass1 Enviroment1
        {
            get
            {
                return this.m_Enviroment1;
            }

            // No equality check, so every assignment raises three notifications, even for the same
            // value; ConstructionStandard assigns through here after rebuilding the name maps.
            set
            {
                this.m_Enviroment1 = value;
                this.OnPropertyChanged(OCJMNCOPBLKPCMPFDOHJFJFPLCDKOMNBKDGK.BEEIBCCMONLOHDHGOJDAKHLPFIJHGBBNCIOG.FFOHOPFCEFIGBDCBAJLKKNMGIHLKBOFMLEFI(3482));
                this.OnPropertyChanged(OCJMNCOPBLKPCMPFDOHJFJFPLCDKOMNBKDGK.BEEIBCCMONLOHDHGOJDAKHLPFIJHGBBNCIOG.FFOHOPFCEFIGBDCBAJLKKNMGIHLKBOFMLEFI(3508));
                this.OnPropertyChanged(OCJMNCOPBLKPCMPFDOHJFJFPLCDKOMNBKDGK.BEEIBCCMONLOHDHGOJDAKHLPFIJHGBBNCIOG.FFOHOPFCEFIGBDCBAJLKKNMGIHLKBOFMLEFI(3520));
            }
        }

        /// <summary>
        /// Reads the static map, so the list reflects whichever standard was last set on any
        /// instance.
        /// </summary>
        [XmlIgnore()]
        public ObservableCollection<EnumToValueMap<CalculationData.EnviromentClass1>.EnumValuePair<CalculationData.EnviromentClass1>> EnviromentClassStrings
        {
            get
            {
                return EnviromentClassMap1.Names.Strings;
            }
        }

        public string CurrentEnviromentClass
        {
            get
            {
                // Indexes the static name map by the current class; the map is replaced whenever
                // ConstructionStandard is set.
                return EnviromentClassMap1.Names[this.m_Enviroment1];
            }
        }

        public string CurrentEnviromentClassMaterial
        {
            get
            {
                // SetConcreteMaterial and OnMaterialChanged compare material names against this
                // string.
                return EnviromentClassMaterial.Names[this.m_Enviroment1];
            }
        }

        public bool ConstructionClassCriteria1
        {
            get
            {
                return this.m_ConstructionClassCriteria1;
            }

            set
            {
                // The early return avoids notifying when nothing changed.
                if (this.m_ConstructionClassCriteria1 == value)
                {
                    return;
                }

                this.m_ConstructionClassCriteria1 = value;
                // Setting true clears the other two fields directly, not through their setters, so
                // the setters do not call each other. Setting false leaves them as they are, so
                // all three may end up false; four notifications follow either way.
                if (value)
                {
                    this.m_ConstructionClassCriteria11 = false;
                    this.m_ConstructionClassCriteria12 = false;
                }

                this.OnPropertyChanged(OCJMNCOPBLKPCMPFDOHJFJFPLCDKOMNBKDGK.BEEIBCCMONLOHDHGOJDAKHLPFIJHGBBNCIOG.FFOHOPFCEFIGBDCBAJLKKNMGIHLKBOFMLEFI(3532));
                this.OnPropertyChanged(OCJMNCOPBLKPCMPFDOHJFJFPLCDKOMNBKDGK.BEEIBCCMONLOHDHGOJDAKHLPFIJHGBBNCIOG.FFOHOPFCEFIGBDCBAJLKKNMGIHLKBOFMLEFI(3590));
                this.OnPropertyChanged(OCJMNCOPBLKPCMPFDOHJFJFPLCDKOMNBKDGK.BEEIBCCMONLOHDHGOJDAKHLPFIJHGBBNCIOG.FFOHOPFCEFIGBDCBAJLKKNMGIHLKBOFMLEFI(3646));
                this.OnPropertyChanged(OCJMNCOPBLKPCMPFDOHJFJFPLCDKOMNBKDGK.BEEIBCCMONLOHDHGOJDAKHLPFIJHGBBNCIOG.FFOHOPFCEFIGBDCBAJLKKNMGIHLKBOFMLEFI(3684));
            }
        }

        public bool ConstructionClassCriteria11
        {
            get
            {
                return this.m_ConstructionClassCriteria11;
            }

            set
            {
                if (this.m_ConstructionClassCriteria11 == value)
                {
                    return;
                }

                this.m_ConstructionClassCriteria11 = value;
                // Same group rule: true clears Criteria1 and Criteria12 at field level.
                if (value)
                {
                    this.m_ConstructionClassCriteria1 = false;
                    this.m_ConstructionClassCriteria12 = false;
                }

                this.OnPropertyChanged(OCJMNCOPBLKPCMPFDOHJFJFPLCDKOMNBKDGK.BEEIBCCMONLOHDHGOJDAKHLPFIJHGBBNCIOG.FFOHOPFCEFIGBDCBAJLKKNMGIHLKBOFMLEFI(3696));
                this.OnPropertyChanged(OCJMNCOPBLKPCMPFDOHJFJFPLCDKOMNBKDGK.BEEIBCCMONLOHDHGOJDAKHLPFIJHGBBNCIOG.FFOHOPFCEFIGBDCBAJLKKNMGIHLKBOFMLEFI(3754));
                this.OnPropertyChanged(OCJMNCOPBLKPCMPFDOHJFJFPLCDKOMNBKDGK.BEEIBCCMONLOHDHGOJDAKHLPFIJHGBBNCIOG.FFOHOPFCEFIGBDCBAJLKKNMGIHLKBOFMLEFI(3810));
                this.OnPropertyChanged(OCJMNCOPBLKPCMPFDOHJFJFPLCDKOMNBKDGK.BEEIBCCMONLOHDHGOJDAKHLPFIJHGBBNCIOG.FFOHOPFCEFIGBDCBAJLKKNMGIHLKBOFMLEFI(3848));
            }
        }

        public bool ConstructionClassCriteria12
        {
            get
            {
                return this.m_ConstructionClassCriteria12;
            }

            set
            {
                if (this.m_ConstructionClassCriteria12 == value)
                {
                    return;
                }

                this.m_ConstructionClassCriteria12 = value;
                // Same group rule: true clears Criteria1 and Criteria11 at field level.
                if (value)
                {
                    this.m_ConstructionClassCriteria1 = false;
                    this.m_ConstructionClassCriteria11 = false;
                }

                this.OnPropertyChanged(OCJMNCOPBLKPCMPFDOHJFJFPLCDKOMNBKDGK.BEEIBCCMONLOHDHGOJDAKHLPFIJHGBBNCIOG.FFOHOPFCEFIGBDCBAJLKKNMGIHLKBOFMLEFI(3860));
                this.OnPropertyChanged(OCJMNCOPBLKPCMPFDOHJFJFPLCDKOMNBKDGK.BEEIBCCMONLOHDHGOJDAKHLPFIJHGBBNCIOG.FFOHOPFCEFIGBDCBAJLKKNMGIHLKBOFMLEFI(3918));
                this.OnPropertyChanged(OCJMNCOPBLKPCMPFDOHJFJFPLCDKOMNBKDGK.BEEIBCCMONLOHDHGOJDAKHLPFIJHGBBNCIOG.FFOHOPFCEFIGBDCBAJLKKNMGIHLKBOFMLEFI(3974));
                this.OnPropertyChanged(OCJMNCOPBLKPCMPFDOHJFJFPLCDKOMNBKDGK.BEEIBCCMONLOHDHGOJDAKHLPFIJHGBBNCIOG.FFOHOPFCEFIGBDCBAJLKKNMGIHLKBOFMLEFI(4012));
            }
        }

        public bool ConstructionClassCriteria2
        {
            get
            {
                return this.m_ConstructionClassCriteria2;
            }

            set
            {
                // No equality check; each assignment notifies three times. This flag lowers
                // ConstructionClass by one, but the stored Cnom stays as it was until
                // CalculateCnom runs.
                this.m_ConstructionClassCriteria2 = value;
                this.OnPropertyChanged(OCJMNCOPBLKPCMPFDOHJFJFPLCDKOMNBKDGK.BEEIBCCMONLOHDHGOJDAKHLPFIJHGBBNCIOG.FFOHOPFCEFIGBDCBAJLKKNMGIHLKBOFMLEFI(4024));
                this.OnPropertyChanged(OCJMNCOPBLKPCMPFDOHJFJFPLCDKOMNBKDGK.BEEIBCCMONLOHDHGOJDAKHLPFIJHGBBNCIOG.FFOHOPFCEFIGBDCBAJLKKNMGIHLKBOFMLEFI(4080));
                this.OnPropertyChanged(OCJMNCOPBLKPCMPFDOHJFJFPLCDKOMNBKDGK.BEEIBCCMONLOHDHGOJDAKHLPFIJHGBBNCIOG.FFOHOPFCEFIGBDCBAJLKKNMGIHLKBOFMLEFI(4118));
            }
        }

        public bool ConstructionClassCriteria3
        {
            get
            {
                return this.m_ConstructionClassCriteria3;
            }

            set
            {
                // Like criterion 2: each set subtracts one from ConstructionClass and notifies
                // three times without touching Cnom.
                this.m_ConstructionClassCriteria3 = value;
                this.OnPropertyChanged(OCJMNCOPBLKPCMPFDOHJFJFPLCDKOMNBKDGK.BEEIBCCMONLOHDHGOJDAKHLPFIJHGBBNCIOG.FFOHOPFCEFIGBDCBAJLKKNMGIHLKBOFMLEFI(4130));
                this.OnPropertyChanged(OCJMNCOPBLKPCMPFDOHJFJFPLCDKOMNBKDGK.BEEIBCCMONLOHDHGOJDAKHLPFIJHGBBNCIOG.FFOHOPFCEFIGBDCBAJLKKNMGIHLKBOFMLEFI(4186));
                this.OnPropertyChanged(OCJMNCOPBLKPCMPFDOHJFJFPLCDKOMNBKDGK.BEEIBCCMONLOHDHGOJDAKHLPFIJHGBBNCIOG.FFOHOPFCEFIGBDCBAJLKKNMGIHLKBOFMLEFI(4224));
            }
        }

        public bool ConstructionClassCriteria4
        {
            get
            {
                return this.m_ConstructionClassCriteria4;
            }

            set
            {
                this.m_ConstructionClassCriteria4 = value;
                this.OnPropertyChanged(OCJMNCOPBLKPCMPFDOHJFJFPLCDKOMNBKDGK.BEEIBCCMONLOHDHGOJDAKHLPFIJHGBBNCIOG.FFOHOPFCEFIGBDCBAJLKKNMGIHLKBOFMLEFI(4236));
                this.OnPropertyChanged(OCJMNCOPBLKPCMPFDOHJFJFPLCDKOMNBKDGK.BEEIBCCMONLOHDHGOJDAKHLPFIJHGBBNCIOG.FFOHOPFCEFIGBDCBAJLKKNMGIHLKBOFMLEFI(4292));
                this.OnPropertyChanged(OCJMNCOPBLKPCMPFDOHJFJFPLCDKOMNBKDGK.BEEIBCCMONLOHDHGOJDAKHLPFIJHGBBNCIOG.FFOHOPFCEFIGBDCBAJLKKNMGIHLKBOFMLEFI(4330));
            }
        }

        public bool IsConstructionClassCriteria2Manual
        {
            get
            {
                return this.m_IsConstructionClassCriteria2Manual;
            }

            set
            {
                this.m_IsConstructionClassCriteria2Manual = value;
                this.OnPropertyChanged(OCJMNCOPBLKPCMPFDOHJFJFPLCDKOMNBKDGK.BEEIBCCMONLOHDHGOJDAKHLPFIJHGBBNCIOG.FFOHOPFCEFIGBDCBAJLKKNMGIHLKBOFMLEFI(4342));
            }
        }

        /// <summary>
        /// Adds 2 for criterion 1 and subtracts 1 for each of criteria 2, 3 and 4, then clamps to
        /// 1..6. A base of 3 with criteria 1 and 4 set gives 3 + 2 - 1 = 4; a base of 6 with
        /// criterion 1 gives 8, clamped to 6. Criteria 11 and 12 take no part.
        /// </summary>
        public int ConstructionClass
        {
            get
            {
                int constructionClass = CalculationData.s_BaseConstructionClass;
                if (this.ConstructionClassCriteria1)
                {
                    constructionClass += 2;
                }

                if (this.ConstructionClassCriteria2)
                {
                    constructionClass--;
                }

                if (this.ConstructionClassCriteria3)
                {
                    constructionClass--;
                }

                if (this.ConstructionClassCriteria4)
                {
                    constructionClass--;
                }

                // Clamping keeps the value a valid row for s_CoverTable, where the row is the
                // class minus one, 0..5.
                if (constructionClass < 1)
                {
                    constructionClass = 1;
                }
                else if (constructionClass > 6)
                {
                    constructionClass = 6;
                }

                return constructionClass;
            }
        }

        /// <summary>
        /// Computed on each read from the current class, m_Enviroment1 and ConstructionStandard,
        /// unlike Cnom, which is stored.
        /// </summary>
        public double Cmin
        {
            get
            {
                return this.ComputeCmin(this.ConstructionClass, this.m_Enviroment1, this.ConstructionStandard);
            }
        }

        /// <summary>
        /// Starts from the durability deltas, then adds a cover taken either from s_EnviromentCover
        /// or from s_CoverTable by class and environment. On the table path with all deltas zero, a
        /// table value of 0.02 and m_BarThickness 0.025, the result is max(0.02, 0.025) = 0.025.
        /// </summary>
        private double ComputeCmin(int constructionClass, CalculationData.EnviromentClass1 enviroment, CultureInfo culture)
        {
            double cmin = 0d;
            string cultureName = null;

            // When this flag check returns true the block is skipped and cmin stays 0, so only the
            // XS2 adjustment and the bar-thickness floor below apply.
            if (!OCJMNCOPBLKPCMPFDOHJFJFPLCDKOMNBKDGK.BEEIBCCMONLOHDHGOJDAKHLPFIJHGBBNCIOG.MNGAFBCPJCAPDECEPLLFCJPMPMMLGGEELMCL(416))
            {
                cmin = (double)this.m_DeltaCdury - (double)this.m_DeltaCdurst - (double)this.m_DeltaCduradd;
                // A null culture is treated as an empty name.
                cultureName = culture == null ? string.Empty : culture.Name;
                // IndexOf(...) == 0 means the culture name starts with the looked-up string; this
                // path returns without the bar-thickness floor.
                if (cultureName.IndexOf(OCJMNCOPBLKPCMPFDOHJFJFPLCDKOMNBKDGK.BEEIBCCMONLOHDHGOJDAKHLPFIJHGBBNCIOG.FFOHOPFCEFIGBDCBAJLKKNMGIHLKBOFMLEFI(4414)) == 0)
                {
                    cmin += CalculationData.s_EnviromentCover[(int)enviroment];
                    return cmin;
                }

                // GetTableValue receives the class minus one as row and the environment's enum
                // index as column, so the EnviromentClass1 order must match the table columns.
                cmin += GetTableValue(CalculationData.s_CoverTable, constructionClass - 1, (int)enviroment);
                // Classes 1 to 5 return here with the bar-thickness floor; class 6 falls through
                // to the XS2 adjustment below.
                if (constructionClass != 6)
                {
                    return Math.Max(cmin, this.m_BarThickness);
                }
            }

            // For XS2 under a culture whose name starts with the second looked-up string, 0.005 is
            // added before the floor.
            if (enviroment == CalculationData.EnviromentClass1.XS2 && cultureName.IndexOf(OCJMNCOPBLKPCMPFDOHJFJFPLCDKOMNBKDGK.BEEIBCCMONLOHDHGOJDAKHLPFIJHGBBNCIOG.FFOHOPFCEFIGBDCBAJLKKNMGIHLKBOFMLEFI(4422)) == 0)
            {
                cmin += 0.005d;
            }

            return Math.Max(cmin, this.m_BarThickness);
        }

        public bool UnevenSurfaces
        {
            get
            {
                return this.m_UnevenSurfaces;
            }

            // ComputeCnom reads this, but setting it does not refresh the stored Cnom.
            set
            {
                this.m_UnevenSurfaces = value;
                this.OnPropertyChanged(OCJMNCOPBLKPCMPFDOHJFJFPLCDKOMNBKDGK.BEEIBCCMONLOHDHGOJDAKHLPFIJHGBBNCIOG.FFOHOPFCEFIGBDCBAJLKKNMGIHLKBOFMLEFI(4430));
                this.OnPropertyChanged(OCJMNCOPBLKPCMPFDOHJFJFPLCDKOMNBKDGK.BEEIBCCMONLOHDHGOJDAKHLPFIJHGBBNCIOG.FFOHOPFCEFIGBDCBAJLKKNMGIHLKBOFMLEFI(4462));
            }
        }

        public bool UnevenSurface1
        {
            get
            {
                return this.m_UnevenSurface1;
            }

            // Sets the partner flag to the opposite value, so exactly one of the pair is set; only
            // one notification is raised here.
            set
            {
                this.m_UnevenSurface1 = value;
                this.m_UnevenSurface2 = !value;
                this.OnPropertyChanged(OCJMNCOPBLKPCMPFDOHJFJFPLCDKOMNBKDGK.BEEIBCCMONLOHDHGOJDAKHLPFIJHGBBNCIOG.FFOHOPFCEFIGBDCBAJLKKNMGIHLKBOFMLEFI(4474));
            }
        }

        public bool UnevenSurface2
        {
            get
            {
                return this.m_UnevenSurface2;
            }

            set
            {
                // Mirror of UnevenSurface1's setter: the two flags always end up opposite.
                this.m_UnevenSurface1 = !value;
                this.m_UnevenSurface2 = value;
                this.OnPropertyChanged(OCJMNCOPBLKPCMPFDOHJFJFPLCDKOMNBKDGK.BEEIBCCMONLOHDHGOJDAKHLPFIJHGBBNCIOG.FFOHOPFCEFIGBDCBAJLKKNMGIHLKBOFMLEFI(4486));
            }
        }

        /// <summary>
        /// Recomputes Cnom and stores it through its setter, so a notification follows. Call it
        /// after changing criteria, environment, deltas or surfaces, because those setters leave
        /// Cnom unchanged.
        /// </summary>
        public void CalculateCnom()
        {
            this.Cnom = (DataCell)this.ComputeCnom(this.ConstructionClass, this.Enviroment1, this.ConstructionStandard);
        }

        /// <summary>
        /// Returns the larger of an uneven-surface allowance deltaC and cmin plus m_DeltaCdev. With
        /// uneven surfaces on, UnevenSurface1 set and a matching current culture, deltaC is 0.03;
        /// with cmin 0.015 and DeltaCdev 0.01 the sum is 0.025, so the result is max(0.03, 0.025) =
        /// 0.03.
        /// </summary>
        private double ComputeCnom(int constructionClass, CalculationData.EnviromentClass1 enviroment, CultureInfo culture)
        {
            double deltaC;
            // When this flag check returns true the allowance is fixed at 0.065 and the User early
            // return below is skipped.
            if (OCJMNCOPBLKPCMPFDOHJFJFPLCDKOMNBKDGK.BEEIBCCMONLOHDHGOJDAKHLPFIJHGBBNCIOG.MNGAFBCPJCAPDECEPLLFCJPMPMMLGGEELMCL(420))
            {
                deltaC = 0.065d;
            }
            else
            {
                // Tests the instance's Enviroment1, not the enviroment argument; a User
                // environment yields 0 without computing cmin.
                if (this.Enviroment1 == CalculationData.EnviromentClass1.User)
                {
                    return 0d;
                }

                // The allowance depends on the thread's CultureInfo.CurrentCulture, not on the
                // culture argument used for cmin.
                CultureInfo currentCulture = CultureInfo.CurrentCulture;
                if (currentCulture.Name == OCJMNCOPBLKPCMPFDOHJFJFPLCDKOMNBKDGK.BEEIBCCMONLOHDHGOJDAKHLPFIJHGBBNCIOG.FFOHOPFCEFIGBDCBAJLKKNMGIHLKBOFMLEFI(4498))
                {
                    // An exact name match picks 0.03 or 0.065 and any other culture picks 0.045 or
                    // 0.07, the first of each pair when UnevenSurface1 is set; with uneven
                    // surfaces off the allowance is 0.
                    deltaC = this.UnevenSurfaces ? (this.UnevenSurface1 ? 0.03d : 0.065d) : 0d;
                }
                else
                {
                    deltaC = this.UnevenSurfaces ? (this.UnevenSurface1 ? 0.045d : 0.07d) : 0d;
                }
            }

            // Added after the allowance is chosen, so the deviation always applies to cmin and not
            // to deltaC.
            double cnom = this.ComputeCmin(constructionClass, enviroment, culture);
            cnom += (double)this.m_DeltaCdev;
            return Math.Max(deltaC, cnom);
        }

        public bool UseCnom
        {
            get
            {
                return this.m_UseCnom;
            }

            set
            {
                this.m_UseCnom = value;
                this.OnPropertyChanged(OCJMNCOPBLKPCMPFDOHJFJFPLCDKOMNBKDGK.BEEIBCCMONLOHDHGOJDAKHLPFIJHGBBNCIOG.FFOHOPFCEFIGBDCBAJLKKNMGIHLKBOFMLEFI(4512));
            }
        }

        public DataCell Cnom
        {
            get
            {
                return this.m_Cnom;
            }

            set
            {
                // No equality check; each assignment notifies, including the handlers' recomputes.
                this.m_Cnom = value;
                this.OnPropertyChanged(OCJMNCOPBLKPCMPFDOHJFJFPLCDKOMNBKDGK.BEEIBCCMONLOHDHGOJDAKHLPFIJHGBBNCIOG.FFOHOPFCEFIGBDCBAJLKKNMGIHLKBOFMLEFI(4530));
            }
        }

        public DataCell DeltaCdev
        {
            get
            {
                return this.m_DeltaCdev;
            }

            set
            {
                // Notifies twice, but the stored Cnom keeps its old value until CalculateCnom
                // runs.
                this.m_DeltaCdev = value;
                this.OnPropertyChanged(OCJMNCOPBLKPCMPFDOHJFJFPLCDKOMNBKDGK.BEEIBCCMONLOHDHGOJDAKHLPFIJHGBBNCIOG.FFOHOPFCEFIGBDCBAJLKKNMGIHLKBOFMLEFI(4542));
                this.OnPropertyChanged(OCJMNCOPBLKPCMPFDOHJFJFPLCDKOMNBKDGK.BEEIBCCMONLOHDHGOJDAKHLPFIJHGBBNCIOG.FFOHOPFCEFIGBDCBAJLKKNMGIHLKBOFMLEFI(4564));
            }
        }

        public DataCell DeltaCdury
        {
            get
            {
                return this.m_DeltaCdury;
            }

            set
            {
                // Changes the cmin that Cmin reports at once; Cnom refreshes only on the next
                // recompute.
                this.m_DeltaCdury = value;
                this.OnPropertyChanged(OCJMNCOPBLKPCMPFDOHJFJFPLCDKOMNBKDGK.BEEIBCCMONLOHDHGOJDAKHLPFIJHGBBNCIOG.FFOHOPFCEFIGBDCBAJLKKNMGIHLKBOFMLEFI(4576));
                this.OnPropertyChanged(OCJMNCOPBLKPCMPFDOHJFJFPLCDKOMNBKDGK.BEEIBCCMONLOHDHGOJDAKHLPFIJHGBBNCIOG.FFOHOPFCEFIGBDCBAJLKKNMGIHLKBOFMLEFI(4600));
            }
        }

        public DataCell DeltaCdurst
        {
            get
            {
                return this.m_DeltaCdurst;
            }

            set
            {
                this.m_DeltaCdurst = value;
                this.OnPropertyChanged(OCJMNCOPBLKPCMPFDOHJFJFPLCDKOMNBKDGK.BEEIBCCMONLOHDHGOJDAKHLPFIJHGBBNCIOG.FFOHOPFCEFIGBDCBAJLKKNMGIHLKBOFMLEFI(4612));
                this.OnPropertyChanged(OCJMNCOPBLKPCMPFDOHJFJFPLCDKOMNBKDGK.BEEIBCCMONLOHDHGOJDAKHLPFIJHGBBNCIOG.FFOHOPFCEFIGBDCBAJLKKNMGIHLKBOFMLEFI(4638));
            }
        }

        public DataCell DeltaCduradd
        {
            get
            {
                return this.m_DeltaCduradd;
            }

            set
            {
                this.m_DeltaCduradd = value;
                this.OnPropertyChanged(OCJMNCOPBLKPCMPFDOHJFJFPLCDKOMNBKDGK.BEEIBCCMONLOHDHGOJDAKHLPFIJHGBBNCIOG.FFOHOPFCEFIGBDCBAJLKKNMGIHLKBOFMLEFI(4650));
                this.OnPropertyChanged(OCJMNCOPBLKPCMPFDOHJFJFPLCDKOMNBKDGK.BEEIBCCMONLOHDHGOJDAKHLPFIJHGBBNCIOG.FFOHOPFCEFIGBDCBAJLKKNMGIHLKBOFMLEFI(4678));
            }
        }

        [XmlIgnore()]
        public CultureInfo ConstructionStandard
        {
            get
            {
                // Falls back to the application's current national annex when nothing is stored.
                return this.m_ConstructionStandard ?? BraveRex.Culture.CurrentNationalAnnex;
            }

            set
            {
                // Stores the raw argument, so a null keeps the fallback active, while the maps
                // below are built from the argument itself.
                this.m_ConstructionStandard = value;

                // Remembers the current environment before the static name map is replaced for the
                // new standard.
                EnumToValueMap<CalculationData.EnviromentClass1>.EnumValuePair<CalculationData.EnviromentClass1> current = new EnumToValueMap<CalculationData.EnviromentClass1>.EnumValuePair<CalculationData.EnviromentClass1>();
                current.Key = this.m_Enviroment1;

                // A static map: replacing it changes the names for every instance, not just this
                // one.
                EnviromentClassMap1.Names = new EnviromentClassMap1(value);
                // If CultureFilter accepts the remembered class it is kept, otherwise the
                // environment resets to value 0 (X0). Assigning through the property makes the
                // notifications fire after the new map is in place.
                this.Enviroment1 = (CalculationData.EnviromentClass1)(EnviromentClassMap1.Names.CultureFilter(current) ? (int)current.Key : 0);
                EnviromentClassMaterial.Names = new EnviromentClassMaterial(value);
                this.OnPropertyChanged(OCJMNCOPBLKPCMPFDOHJFJFPLCDKOMNBKDGK.BEEIBCCMONLOHDHGOJDAKHLPFIJHGBBNCIOG.FFOHOPFCEFIGBDCBAJLKKNMGIHLKBOFMLEFI(4690));
            }
        }

        [XmlIgnore()]
        public DataCell Wmax
        {
            get
            {
                // X0 and XC1 give 0.0004; XC2, XC4 and XD3 give 0.0003; XD1 and XS2 give 0.0002
                // when the current national annex name equals the looked-up string and 0.0003
                // otherwise. Other values return the stored user limit, and each fixed case builds
                // a new cell per read.
                switch (this.m_Enviroment1)
                {
                    case CalculationData.EnviromentClass1.X0:
                    case CalculationData.EnviromentClass1.XC1:
                        return new DataCell(0.0004d);
                    case CalculationData.EnviromentClass1.XC2:
                    case CalculationData.EnviromentClass1.XC4:
                    case CalculationData.EnviromentClass1.XD3:
                        return new DataCell(0.0003d);
                    case CalculationData.EnviromentClass1.XD1:
                    case CalculationData.EnviromentClass1.XS2:
                        if (BraveRex.Culture.CurrentNationalAnnexName == OCJMNCOPBLKPCMPFDOHJFJFPLCDKOMNBKDGK.BEEIBCCMONLOHDHGOJDAKHLPFIJHGBBNCIOG.FFOHOPFCEFIGBDCBAJLKKNMGIHLKBOFMLEFI(4734))
                        {
                            return new DataCell(0.0002d);
                        }

                        return new DataCell(0.0003d);
                    default:
                        return this.m_UserWmax;
                }
            }

            set
            {
                // Only a User environment accepts a new value; other writes are ignored.
                if (this.m_Enviroment1 != CalculationData.EnviromentClass1.User)
                {
                    return;
                }

                if ((object)this.m_UserWmax != (object)value)
                {
                    this.m_UserWmax = value;
                    this.OnPropertyChanged(OCJMNCOPBLKPCMPFDOHJFJFPLCDKOMNBKDGK.BEEIBCCMONLOHDHGOJDAKHLPFIJHGBBNCIOG.FFOHOPFCEFIGBDCBAJLKKNMGIHLKBOFMLEFI(4748));
                }
            }
        }

        /// <summary>
        /// Serialized in place of Wmax, which is XmlIgnore'd; its setter skips the environment
        /// guard and the notification.
        /// </summary>
        public DataCell UserWmax
        {
            get
            {
                return this.m_UserWmax;
            }

            set
            {
                this.m_UserWmax = value;
            }
        }

        /// <summary>
        /// Excluded from XML serialization.
        /// </summary>
        [XmlIgnore()]
        public CalculationData.SteelType Steel
        {
            get
            {
                return this.m_Steel;
            }

            set
            {
                if (this.m_Steel != value)
                {
                    this.m_Steel = value;
                    this.OnPropertyChanged(OCJMNCOPBLKPCMPFDOHJFJFPLCDKOMNBKDGK.BEEIBCCMONLOHDHGOJDAKHLPFIJHGBBNCIOG.FFOHOPFCEFIGBDCBAJLKKNMGIHLKBOFMLEFI(4760));
                }
            }
        }

        /// <summary>
        /// A null material is ignored. Non-euro concrete makes criterion 2 manual and leaves it
        /// untouched; euro concrete sets criterion 2 when the material name compares at or after
        /// CurrentEnviromentClassMaterial under culture-sensitive string comparison. Cnom is not
        /// recomputed.
        /// </summary>
        public void SetConcreteMaterial(Material mat)
        {
            if (mat == null)
            {
                return;
            }

            this.IsConstructionClassCriteria2Manual = !mat.IsEuroConcrete;
            if (this.m_IsConstructionClassCriteria2Manual)
            {
                return;
            }

            string text = this.CurrentEnviromentClassMaterial;
            this.ConstructionClassCriteria2 = mat.Name.CompareTo(text) >= 0;
        }

        /// <summary>
        /// Applies the same rule as SetConcreteMaterial, taking the material from the event or,
        /// when the event carries none, from the sending MaterialSelector's SelectedClone.
        /// </summary>
        public void OnMaterialChanged(object sender, BraveRex.Data.SelectionChangedEventArgs<BraveRex.Data.Material> e)
        {
            {
                // A null event is ignored once Cnom is positive; otherwise it falls through to
                // read the selector.
                if (e == null && (double)this.m_Cnom > 0d)
                {
                    return;
                }

                Material material = e == null ? null : e.NewItem;
                if (material == null)
                {
                    // Any other sender type, or a selector with no selection, ends the handler
                    // without changes.
                    MaterialSelector selector = sender as MaterialSelector;
                    if (selector == null)
                    {
                        return;
                    }

                    material = selector.SelectedClone;
                    if (material == null)
                    {
                        return;
                    }
                }

                this.IsConstructionClassCriteria2Manual = !material.IsEuroConcrete;
                if (!this.m_IsConstructionClassCriteria2Manual)
                {
                    string materialClass = this.CurrentEnviromentClassMaterial;
                    this.ConstructionClassCriteria2 = material.Name.CompareTo(materialClass) >= 0;
                }
            }
        }

        /// <summary>
        /// Takes the bar thickness from the event or from the sending BarThicknessSelector, stores
        /// it as the cmin floor and recomputes Cnom.
        /// </summary>
        public void OnThicknessChanged(object sender, BraveRex.Data.SelectionChangedEventArgs<BarThickness> e)
        {
            if (e == null && (double)this.m_Cnom > 0d)
            {
                return;
            }

            BarThickness thickness = e == null ? null : e.NewItem;
            if (thickness == null)
            {
                BarThicknessSelector selector = sender as BarThicknessSelector;
                if (selector == null)
                {
                    return;
                }

                thickness = selector.SelectedClone;
                if (thickness == null)
                {
                    return;
                }
            }

            // Written to the field directly; the Cnom recompute below is what raises a
            // notification.
            this.m_BarThickness = thickness.Value;

            this.Cnom = (DataCell)this.ComputeCnom(this.ConstructionClass, this.Enviroment1, this.ConstructionStandard);
        }

        /// <summary>
        /// Applies a new standard, which rebuilds the name maps and may reset Enviroment1. It then
        /// recomputes Cnom and resets the three factors. A null culture passes only while Cnom is
        /// not positive and is stored as null, so the getter falls back to the current annex.
        /// </summary>
        public void OnNationalAnnexChanged(object sender, CultureInfo NextCulture)
        {
            if (NextCulture == null && (double)this.m_Cnom > 0d)
            {
                return;
            }

            // Must come first: the Cnom computation and the SafetyC choice below read the updated
            // standard and environment.
            this.ConstructionStandard = NextCulture;
            this.Cnom = (DataCell)this.ComputeCnom(this.ConstructionClass, this.Enviroment1, this.ConstructionStandard);
            // 1.4 when the standard's name equals the looked-up string, otherwise 1.5; SafetyS and
            // AlphaCC are reset to fixed values regardless.
            this.SafetyC = (DataCell)(this.ConstructionStandard.Name == OCJMNCOPBLKPCMPFDOHJFJFPLCDKOMNBKDGK.BEEIBCCMONLOHDHGOJDAKHLPFIJHGBBNCIOG.FFOHOPFCEFIGBDCBAJLKKNMGIHLKBOFMLEFI(4774) ? 1.4d : 1.5d);
            this.SafetyS = (DataCell)1.15d;
            this.AlphaCC = (DataCell)1d;
        }

        /// <summary>
        /// Grouped classes for m_Enviroment, which the calculations in this class do not read.
        /// </summary>
        public enum EnviromentClass
        {
            XO_XC1,

            XC2_XC3_XC4,

            XD1_XD2_XS1_XS2_XS3,

            User,
        }

        /// <summary>
        /// The integer values 0..7 index s_EnviromentCover and the columns of s_CoverTable, and 0
        /// is the reset target in ConstructionStandard, so reordering the members changes every
        /// lookup.
        /// </summary>
        public enum EnviromentClass1
        {
            X0,

            XC1,

            XC2,

            XC4,

            XD1,

            XS2,

            XD3,

            /// <summary>
            /// User makes Wmax return the user limit and makes ComputeCnom return 0.
            /// </summary>
            User,
        }

        /// <summary>
        /// Beam fixes RoMin and RoMax; User lets them be edited and read from the user fields.
        /// </summary>
        public enum ReinforcementType
        {
            Beam,

            User,
        }

        public enum SteelType
        {
            Ribbed,

            Smooth,
        }
    }
}
