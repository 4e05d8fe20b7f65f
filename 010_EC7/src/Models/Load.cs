/*
 * Holds one load case: a name, number, limit state, surface values and a list of column load sets,
 * where entry 0 is set a and entry 1 is set b. The A and B properties read and write those two
 * entries in place. The B getters return 0 unless the list has two entries and
 * TypeCollectionColumnLoads is true. Alias and derived properties expose the same values under
 * other names, as a + b sums, or as the horizontal resultant at a. CompareTo orders loads by the a
 * and b values, then the surface load, then the limit state.
 */
using System;
using System.Collections.Generic;
using System.Xml.Serialization;

namespace EC7.Models
{
    public class Load : IComparable
    {
        #region Fields

        /// <summary>
        /// Index 0 holds the a values and index 1 the b values. It stays null after the
        /// parameterless constructor, so every A and B property and CompareTo need a list assigned
        /// before use.
        /// </summary>
        private List<ColumnLoads> _CollectionColumnLoads;

        private int _Num;

        private string _Name;

        private string _LimitStateReport;

        /// <summary>
        /// Backing field shared by qsur, qsurMPa and qsurLC. Writing any one of them changes all
        /// three.
        /// </summary>
        private double _qsur;

        private double _qGsur;

        private double _qQsur;

        private ELimiteStateNature _LimiteState;

        private bool _DesignCasesLoads = false;

        private bool _IsUse;

        /// <summary>
        /// When false, every B getter returns 0 whatever entry 1 holds. The B setters still store
        /// into entry 1.
        /// </summary>
        private bool _TypeCollectionColumnLoads = false;

        private double _qsurMPa;

        #endregion



        #region Proprietes


        /// <summary>
        /// Nom
        /// </summary>
        public string Name
        {
            get
            {
                return _Name;
            }
            set
            {
                _Name = value;
            }
        }


        public string LimitStateReport
        {
            get
            {
                return _LimitStateReport;
            }
            set
            {
                _LimitStateReport = value;
            }
        }

        /// <summary>
        /// N°
        /// </summary>
        public int Num
        {
            get
            {
                return _Num;
            }
            set
            {
                _Num = value;
            }
        }


        /// <summary>
        /// Charge surfacique parallele a l'axe des fondation
        /// </summary>
        public double qsur
        {
            get
            {
                return _qsur;
            }
            set
            {
                _qsur = value;
            }
        }

        /// <summary>
        /// Reads and writes the same field as qsur, with no unit conversion. XmlIgnore keeps it out
        /// of serialized XML.
        /// </summary>
        [XmlIgnore]
        public double qsurMPa
        {
            get
            {
                return _qsur;
            }
            set
            {
                _qsur = value;
            }
        }

        /// <summary>
        /// Not ignored, so XmlSerializer writes the same value under both qsur and qsurLC. On
        /// reading, each element sets _qsur, so the one read last wins.
        /// </summary>
        public double qsurLC
        {
            get
            {
                return _qsur;
            }
            set
            {
                _qsur = value;
            }
        }

        public double qGsur
        {
            get
            {
                return _qGsur;
            }
            set
            {
                _qGsur = value;
            }
        }

        public double qQsur
        {
            get
            {
                return _qQsur;
            }
            set
            {
                _qQsur = value;
            }
        }


        public List<ColumnLoads> CollectionColumnLoads
        {
            get
            {
                return _CollectionColumnLoads;
            }
            set
            {
                _CollectionColumnLoads = value;
            }
        }

        /// <summary>
        /// Reads entry 0 directly. An empty list throws ArgumentOutOfRangeException, and a null
        /// list throws NullReferenceException.
        /// </summary>
        public double VA
        {
            get
            {
                return _CollectionColumnLoads[0].V;
            }
            set
            {
                // The entry is read, changed, removed and reinserted at index 0. The list
                // therefore holds the changed value whether ColumnLoads is a class or a struct.
                // Removing before inserting keeps the count and the index unchanged.
                ColumnLoads loads = _CollectionColumnLoads[0];
                loads.V = value;
                _CollectionColumnLoads.RemoveAt(0);
                _CollectionColumnLoads.Insert(0, loads);
            }
        }

        public double HxA
        {
            get
            {
                return _CollectionColumnLoads[0].Hx;
            }
            set
            {
                ColumnLoads loads = _CollectionColumnLoads[0];
                loads.Hx = value;
                _CollectionColumnLoads.RemoveAt(0);
                _CollectionColumnLoads.Insert(0, loads);
            }
        }

        public double HyA
        {
            get
            {
                return _CollectionColumnLoads[0].Hy;
            }
            set
            {
                ColumnLoads loads = _CollectionColumnLoads[0];
                loads.Hy = value;
                _CollectionColumnLoads.RemoveAt(0);
                _CollectionColumnLoads.Insert(0, loads);
            }
        }

        public double MyA
        {
            get
            {
                return _CollectionColumnLoads[0].My;
            }
            set
            {
                ColumnLoads loads = _CollectionColumnLoads[0];
                loads.My = value;
                _CollectionColumnLoads.RemoveAt(0);
                _CollectionColumnLoads.Insert(0, loads);
            }
        }

        public double MxA
        {
            get
            {
                return _CollectionColumnLoads[0].Mx;
            }
            set
            {
                ColumnLoads loads = _CollectionColumnLoads[0];
                loads.Mx = value;
                _CollectionColumnLoads.RemoveAt(0);
                _CollectionColumnLoads.Insert(0, loads);
            }
        }


        public double VB
        {
            get
            {
                // Returns 0 for a single-entry list or when the flag is false. So a load entered
                // with one set compares and sums as if b were zero.
                if (CollectionColumnLoads.Count < 2 || TypeCollectionColumnLoads == false)
                {
                    return 0;
                }
                return _CollectionColumnLoads[1].V;
            }
            set
            {
                // Only a one-entry list is skipped, and the flag is not checked. For example, with
                // the flag false, setting VB to 50 stores 50 in entry 1, VB still reads 0, and it
                // reads 50 once the flag is set true.
                if (CollectionColumnLoads.Count == 1)
                {
                    return;
                }
                ColumnLoads loads = _CollectionColumnLoads[1];
                loads.V = value;
                _CollectionColumnLoads.RemoveAt(1);
                _CollectionColumnLoads.Insert(1, loads);
            }
        }

        public double HxB
        {
            get
            {
                if (CollectionColumnLoads.Count < 2 || TypeCollectionColumnLoads == false)
                {
                    return 0;
                }
                return _CollectionColumnLoads[1].Hx;
            }
            set
            {
                if (CollectionColumnLoads.Count == 1)
                {
                    return;
                }
                ColumnLoads loads = _CollectionColumnLoads[1];
                loads.Hx = value;
                _CollectionColumnLoads.RemoveAt(1);
                _CollectionColumnLoads.Insert(1, loads);
            }
        }

        public double HyB
        {
            get
            {
                if (CollectionColumnLoads.Count < 2 || TypeCollectionColumnLoads == false)
                {
                    return 0;
                }
                return _CollectionColumnLoads[1].Hy;
            }
            set
            {
                if (CollectionColumnLoads.Count == 1)
                {
                    return;
                }
                ColumnLoads loads = _CollectionColumnLoads[1];
                loads.Hy = value;
                _CollectionColumnLoads.RemoveAt(1);
                _CollectionColumnLoads.Insert(1, loads);
            }
        }

        public double MyB
        {
            get
            {
                // Same gate as the other B getters, but it reads the field directly instead of the
                // property. The result is the same.
                if (_CollectionColumnLoads.Count < 2 || TypeCollectionColumnLoads == false)
                {
                    return 0;
                }
                return _CollectionColumnLoads[1].My;
            }
            set
            {
                if (CollectionColumnLoads.Count == 1)
                {
                    return;
                }
                ColumnLoads loads = _CollectionColumnLoads[1];
                loads.My = value;
                _CollectionColumnLoads.RemoveAt(1);
                _CollectionColumnLoads.Insert(1, loads);
            }
        }

        public double MxB
        {
            get
            {
                if (CollectionColumnLoads.Count < 2 || TypeCollectionColumnLoads == false)
                {
                    return 0;
                }
                return _CollectionColumnLoads[1].Mx;
            }
            set
            {
                if (CollectionColumnLoads.Count == 1)
                {
                    return;
                }
                ColumnLoads loads = _CollectionColumnLoads[1];
                loads.Mx = value;
                _CollectionColumnLoads.RemoveAt(1);
                _CollectionColumnLoads.Insert(1, loads);
            }
        }

        /// <summary>
        /// Type de collection de charges, permet de savoir si l'utilisateur a introduit les chargement en a et b
        /// </summary>
        public bool TypeCollectionColumnLoads
        {
            get
            {
                return _TypeCollectionColumnLoads;
            }
            set
            {
                _TypeCollectionColumnLoads = value;
            }
        }

        /// <summary>
        /// L'état limite associé au chargement
        /// </summary>
        public ELimiteStateNature LimiteState
        {
            get
            {
                return _LimiteState;
            }
            set
            {
                _LimiteState = value;
            }
        }

        /// <summary>
        /// si charge prise en compte dans le calcul ( dépend de l'état limite ou de l'utilisation de l'automatisme)
        /// </summary>
        public bool IsUse
        {
            get
            {
                return _IsUse;
            }
            set
            {
                _IsUse = value;
            }
        }

        /// <summary>
        /// True si l'utilisateur avait demandé de creer les cas de charges pour ce chargement lors de l'import
        /// </summary>
        public bool DesignCasesLoads
        {
            get
            {
                return _DesignCasesLoads;
            }
            set
            {
                _DesignCasesLoads = value;
            }
        }

        #endregion

        #region IComparable Membres

        /// <summary>
        /// Methode de comparaison entre 2 charges
        /// </summary>
        /// <param name="obj"></param>
        /// <returns></returns>
        public int CompareTo(Object obj)
        {
            // A null or non-Load argument gives -1, so this load sorts before it.
            Load load = obj as Load;
            if (load != null)
            {
                // Each comparison runs only while all earlier ones were equal, so the first
                // difference decides the sign. For example, loads with VA 100 and 120 give -1
                // whatever their other values. Loads equal in VA but with VB 0 and 30 give -1 from
                // VB.
                int compare = 0;
                compare += VA.CompareTo(load.VA);
                if (compare == 0)
                    compare += VB.CompareTo(load.VB);
                if (compare == 0)
                    compare += MyA.CompareTo(load.MyA);
                if (compare == 0)
                    compare += MyB.CompareTo(load.MyB);
                if (compare == 0)
                    compare += MxA.CompareTo(load.MxA);
                if (compare == 0)
                    compare += MxB.CompareTo(load.MxB);
                if (compare == 0)
                    compare += HxA.CompareTo(load.HxA);
                if (compare == 0)
                    compare += HxB.CompareTo(load.HxB);
                if (compare == 0)
                    compare += HyA.CompareTo(load.HyA);
                if (compare == 0)
                    compare += HyB.CompareTo(load.HyB);
                // Surface load and limit state only break ties once every a and b force and moment
                // is equal.
                if (compare == 0)
                    compare += qsur.CompareTo(load.qsur);
                // Enums compare by their underlying numeric values.
                if (compare == 0)
                    compare += LimiteState.CompareTo(load.LimiteState);
                return compare;
            }
            else
                return -1;
        }

        #endregion

        #region Names other layouts of the program read these values under

        /// <summary>
        /// Hx and Hy alias HxA and HyA read and write. XmlIgnore keeps the value from being
        /// serialized twice. The get-only aliases below are skipped by XmlSerializer, which writes
        /// only read/write properties.
        /// </summary>
        [System.Xml.Serialization.XmlIgnore] public double Hx { get { return HxA; } set { HxA = value; } }
        [System.Xml.Serialization.XmlIgnore] public double Hy { get { return HyA; } set { HyA = value; } }
        public double HX { get { return HxA; } }
        public double HY { get { return HyA; } }
        public double MX { get { return MxA; } }
        public double MY { get { return MyA; } }
        public double MomentX { get { return MxA; } }
        public double MomentY { get { return MyA; } }
        public double VerticalLoad { get { return VA; } }
        public double ForceN { get { return VA; } }
        public double Ffact { get { return VA; } }
        /// <summary>Resultant of the horizontal forces at a.</summary>
        public double ForceH { get { return Math.Sqrt(HxA * HxA + HyA * HyA); } }
        public double q { get { return qsur; } }
        public double Q { get { return qsur; } }
        public ELimiteStateNature NatureOfLimitState { get { return LimiteState; } }
        public ELimiteStateNature LoadType { get { return LimiteState; } }
        public bool IsDesignLoad { get { return DesignCasesLoads; } }
        public bool IsDesign { get { return DesignCasesLoads; } }

        #endregion

        #region Values of other load layouts

        public string Type { get; set; }
        /// <summary>
        /// A characteristic load acts on the surface as an action: dead loads are permanent and
        /// count in the permanent surcharge, live, snow and wind loads are long-term variable and
        /// count in the variable one. Design loads (ULS, SLS) are neither.
        /// </summary>
        public ENatureActions NatureActions { get { return ENatureActions.ДЕЙСТВИЕ; } }
        /// <summary>
        /// DeadLoads maps to the first member. Every other limit state, design ones included, maps
        /// to the second.
        /// </summary>
        public EActionsType ActionsType { get { return LimiteState == ELimiteStateNature.DeadLoads ? EActionsType.ПОСТОЯННАЯ : EActionsType.ВРЕМЕННАЯ_ДЛИТЕЛЬНАЯ; } }
        /// <summary>
        /// GsurF_G is true only for DeadLoads.
        /// </summary>
        public bool GsurF_G { get { return LimiteState == ELimiteStateNature.DeadLoads; } }
        /// <summary>
        /// Any state other than these three and DeadLoads leaves both GsurF_G and GsurF_Q false.
        /// </summary>
        public bool GsurF_Q { get { return LimiteState == ELimiteStateNature.LifeLoads || LimiteState == ELimiteStateNature.SnowLoads || LimiteState == ELimiteStateNature.WindLoads; } }
        public bool IsWaterLoad { get; set; }
        public double Weight { get; set; }
        public double Bouyancy { get; set; }
        /// <summary>
        /// The B term passes through the gated getter. For example, with HxA 10 and entry 1 holding
        /// Hx 5 but the flag false, HxD gives 10. With the flag true, it gives 15.
        /// </summary>
        public double HxD { get { return HxA + HxB; } }
        public double HyD { get { return HyA + HyB; } }
        public double MxD { get { return MxA + MxB; } }
        public double FyD { get { return VA + VB; } }
        public double MZ { get; set; }
        public double EX { get; set; }
        public double EY { get; set; }
        public double BEff { get; set; }
        public double LEff { get; set; }
        public double ChampSurface { get; set; }
        public double PositionX { get; set; }
        public double PositionY { get; set; }
        public double EccentricityX { get; set; }
        public double EccentricityY { get; set; }
        public double Width { get; set; }
        public double Length { get; set; }
        public double Angle { get; set; }
        /// <summary>Floor loads per unit area, as entered and as computed from the floor weights.</summary>
        public double SelectedFloors { get; set; }
        public double SelectedComputedWeightFloors { get; set; }

        /// <summary>
        /// Return the stored properties unchanged.
        /// </summary>
        public double GetSelectedFloors() { return SelectedFloors; }
        public double GetSelectedComputedWeightFloors() { return SelectedComputedWeightFloors; }

        /// <summary>Copies the characteristic values (forces at a and b, surface loads) of another load.</summary>
        public void CopyCaraFrom(Load other)
        {
            // A null source leaves this load as it was.
            if (other == null)
                return;
            // The flag is copied with the entries, so this load's B getters gate exactly as the
            // source's do.
            TypeCollectionColumnLoads = other.TypeCollectionColumnLoads;
            // ConvertAll builds a new list of new ColumnLoads from the five values. Later edits to
            // either load's entries therefore do not reach the other. The source list must not be
            // null.
            CollectionColumnLoads = other.CollectionColumnLoads.ConvertAll(c => new ColumnLoads { V = c.V, Hx = c.Hx, Hy = c.Hy, My = c.My, Mx = c.Mx });
            // Name, Num, LimitStateReport, LimiteState, IsUse and DesignCasesLoads are not copied.
            qsur = other.qsur;
            qGsur = other.qGsur;
            qQsur = other.qQsur;
        }

        #endregion

        /// <summary>
        /// Leaves the column load list null. It must be assigned before any A or B property is read
        /// or written.
        /// </summary>
        public Load()
        {
        }

        /// <summary>A load with its column loads at a and b ready to be filled (the import of reactions).</summary>
        public Load(string name, string limitStateReport, int num, double qsur, bool designCasesLoads)
        {
            // Creating both entries gives the A and B setters indices 0 and 1 to write into.
            // TypeCollectionColumnLoads stays false, so B values read 0 until it is set.
            _CollectionColumnLoads = new List<ColumnLoads> { new ColumnLoads(), new ColumnLoads() };
            Name = name;
            LimitStateReport = limitStateReport;
            Num = num;
            // this. is needed because the parameter named qsur hides the property.
            this.qsur = qsur;
            DesignCasesLoads = designCasesLoads;
        }
    }
}
