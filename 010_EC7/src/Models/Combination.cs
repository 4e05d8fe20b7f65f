/*
 * Holds one load combination as plain data: its sequence number, name, limit state, use flag, the
 * names of the dead, live, snow and wind loads it takes in, and three psi0 factors.
 * SafetyCombination pairs such a combination with a numeric value. DesignLoadsModel writes the
 * psi0 factors of each combination in its list whenever its correlation safety factors are
 * assigned.
 */
using MathNet.Numerics.LinearAlgebra;

namespace EC7.Models
{
    /// <summary>
    /// U mnou budu tvorituy kombinace
    /// </summary>
    public class Combination
    {
        /// <summary>
        /// The name is filled by the constructor from the application's resource text, so a new
        /// combination already has a name whose wording follows the loaded resources.
        /// </summary>
        protected string _Name;
        protected ELimiteStateNature _LimiteState;
        /// <summary>
        /// The constructor does not set this field, so unlike the other strings it stays null
        /// rather than empty until assigned; readers must allow for null.
        /// </summary>
        protected string _NameLoad;
        protected int _Nmr;
        /// <summary>
        /// The load name fields all start as empty strings in the constructor, so they can be
        /// compared as text without a null check.
        /// </summary>
        protected string _Dead;
        protected string _Life1;
        protected string _Life2;
        protected string _Life3;
        protected string _Life4;
        protected string _Snow;
        protected string _Wind;
        protected bool _IsUse;
        /// <summary>
        /// The psi0 factors start at 0 and are overwritten with the matching values when
        /// DesignLoadsModel.SafetyCorrelationCombination is set.
        /// </summary>
        protected double _PsiOS;
        protected double _PsiOW;
        protected double _PsiOE;


        public Combination()
        {
            // A fresh combination is unused, has no load names and has zero psi0 factors. The
            // limit state keeps the enum's default value because it is not assigned here.
            _IsUse = false;
            _Snow = "";
            _Wind = "";
            _PsiOE = 0;
            _PsiOW = 0;
            _PsiOS = 0;
            _Life1 = "";
            _Life2 = "";
            _Life3 = "";
            _Life4 = "";
            _Dead = "";
            _Name = ApplicationResourceWrapper.ResourceWrapper.GetText(@"StrResources.DesignSituationO");
            _Nmr = 0;
        }

        // Poradove cislo kombinace
        public int Nmr
        {
            // The sequence number starts at 0, and nothing here checks that it is unique.
            get { return _Nmr; }
            set { _Nmr = value; }
        }

        // Nazev kombinace
        public string Name
        {
            get { return _Name; }
            set { _Name = value; }
        }

        // Mezni stav
        public ELimiteStateNature LimiteState
        {
            get { return _LimiteState; }
            set { _LimiteState = value; }
        }

        public string NameLoad
        {
            get { return _NameLoad; }
            set { _NameLoad = value; }
        }

        // Vyuzita
        public bool IsUse
        {
            get { return _IsUse; }
            set { _IsUse = value; }
        }

        // Stala
        public string Dead
        {
            get { return _Dead; }
            set { _Dead = value; }
        }

        // Namah. Z1
        public string Life1
        {
            get { return _Life1; }
            set { _Life1 = value; }
        }

        // Namah. Z2
        public string Life2
        {
            get { return _Life2; }
            set { _Life2 = value; }
        }

        // Namah. Z3
        public string Life3
        {
            get { return _Life3; }
            set { _Life3 = value; }
        }

        // ostatni nahodne zatezeni z navrhovych situaci
        public string Life4
        {
            get { return _Life4; }
            set { _Life4 = value; }
        }

        // Nahodne snehem
        public string Snow
        {
            get { return _Snow; }
            set { _Snow = value; }
        }

        // Namahame vetrem
        public string Wind
        {
            get { return _Wind; }
            set { _Wind = value; }
        }

        // psi0 koeficient kvanatového zatížení
        public double PsiOE
        {
            get
            {
                return _PsiOE;
            }

            set
            {
                _PsiOE = value;
            }
        }

        // psi0 koeficient kvanatového zatížení
        public double PsiOW
        {
            get
            {
                return _PsiOW;
            }

            set
            {
                _PsiOW = value;
            }
        }
        // psi0 koeficient kvanatového zatížení
        public double PsiOS
        {
            get
            {
                return _PsiOS;
            }

            set
            {
                _PsiOS = value;
            }
        }
    }

    /// <summary>
    /// U mnou budu tvorituy safety
    /// </summary>
    public class SafetyCombination
    {
        /// <summary>
        /// The value is 0 until set, because the constructor does not assign it.
        /// </summary>
        protected double _Value;

        protected Combination _combination;

        public Combination combination
        {
            get
            {
                return _combination;
            }

            set
            {
                _combination = value;
            }
        }

        public double Value
        {
            get
            {
                return _Value;
            }

            set
            {
                _Value = value;
            }
        }

        public SafetyCombination()
        {
            // The constructor creates an empty Combination up front, so the property is not null
            // on a new instance. Assigning through the setter replaces this default.
            _combination = new Combination();
        }
    }

}
