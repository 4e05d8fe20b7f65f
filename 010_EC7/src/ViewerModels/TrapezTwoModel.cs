using EC7.ViewModels;


namespace EC7.ViewerModels
{
    /// <summary>
    /// Bound screens refresh only through the change notice each setter raises; the class does no
    /// validation, so negative, zero or NaN values pass straight through to them.
    /// </summary>
    public class TrapezTwoModel : BaseViewModel
    {
        private double _l1;
        /// <summary>
        ///	Gets or sets the value of l1
        /// </summary> 
        public double l1
        { 
            get { return _l1; } 
            // The setter raises the notice even when the new value equals the old one, so every
            // assignment refreshes the bound screens.
            set
            {
                _l1 = value;
                // The name string must match the property name exactly, including case, or bound
                // screens never refresh this value.
                OnPropertyChanged("l1");
            }
        }

        private double _b1;
        /// <summary>
        ///	Gets or sets the value of b1
        /// </summary> 
        public double b1
        { 
            get { return _b1; } 
            set
            {
                _b1 = value;
                OnPropertyChanged("b1");
            }
        }

        private double _ey;
        /// <summary>
        ///	Gets or sets the value of ey
        /// </summary> 
        public double ey
        { 
            get { return _ey; } 
            set
            {
                _ey = value;
                OnPropertyChanged("ey");
            }
        }

        private double _ex1;
        /// <summary>
        ///	Gets or sets the value of ex1
        /// </summary> 
        public double ex1
        { 
            get { return _ex1; } 
            set
            {
                _ex1 = value;
                OnPropertyChanged("ex1");
            }
        }

        private double _L;
        /// <summary>
        ///	Gets or sets the value of L
        /// </summary> 
        public double L
        { 
            get { return _L; } 
            set
            {
                _L = value;
                // "L" is a separate property from "l1" and "L1", since names are case-sensitive; a
                // wrong case here would update a different binding.
                OnPropertyChanged("L");
            }
        }

        private double _B;
        /// <summary>
        ///	Gets or sets the value of B
        /// </summary> 
        public double B
        { 
            get { return _B; } 
            set
            {
                _B = value;
                OnPropertyChanged("B");
            }
        }

        private double _h;
        /// <summary>
        ///	Gets or sets the value of h
        /// </summary> 
        public double h
        { 
            get { return _h; } 
            set
            {
                _h = value;
                OnPropertyChanged("h");
            }
        }

        private double _l2;
        /// <summary>
        ///	Gets or sets the value of l2
        /// </summary> 
        public double l2
        { 
            get { return _l2; } 
            set
            {
                _l2 = value;
                OnPropertyChanged("l2");
            }
        }

        private double _b2;
        /// <summary>
        ///	Gets or sets the value of b2
        /// </summary> 
        public double b2
        { 
            get { return _b2; } 
            set
            {
                _b2 = value;
                OnPropertyChanged("b2");
            }
        }

        private double _ex2;
        /// <summary>
        ///	Gets or sets the value of ex2
        /// </summary> 
        public double ex2
        { 
            get { return _ex2; } 
            set
            {
                _ex2 = value;
                OnPropertyChanged("ex2");
            }
        }

        private double _L1;
        /// <summary>
        ///	Gets or sets the value of L1
        /// </summary> 
        public double L1
        { 
            get { return _L1; } 
            set
            {
                _L1 = value;
                // Must stay "L1", not "l1"; the two names differ only by case and belong to
                // different properties.
                OnPropertyChanged("L1");
            }
        }

        private double _B1;
        /// <summary>
        ///	Gets or sets the value of B1
        /// </summary> 
        public double B1
        { 
            get { return _B1; } 
            set
            {
                _B1 = value;
                OnPropertyChanged("B1");
            }
        }

        private double _h1;
        /// <summary>
        ///	Gets or sets the value of h1
        /// </summary> 
        public double h1
        { 
            get { return _h1; } 
            set
            {
                _h1 = value;
                OnPropertyChanged("h1");
            }
        }

        /// <summary>
        /// All values start at 0 until a caller sets them, and setting them afterwards raises one
        /// change notice per property.
        /// </summary>
        public TrapezTwoModel()
        {
        }

    }
}
