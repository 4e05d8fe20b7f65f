/*
 * Holds three sets of numeric inputs as plain doubles with no logic of their own. Each class
 * derives from BaseViewModel, and every property follows one pattern: the setter stores the value
 * in its backing field, then passes the property's own name as a string to the inherited
 * OnPropertyChanged. No setter validates or compares values, so zero, negative or NaN inputs are
 * stored as given, and setting a property to the value it already has still makes the call.
 */
using EC7.ViewModels;

namespace EC7.ViewerModels
{
    /// <summary>
    /// Five doubles, each 0.0 until set.
    /// </summary>
    public class StripModel : BaseViewModel
    {
        private double _B;
        private double _b1;
        private double _h;
        private double _ey;
        private double _L;

        public double B
        {
            get { return _B; }
            set { _B = value; OnPropertyChanged("B"); }
        }
        /// <summary>
        /// Names are case-sensitive, so "b1" and "B" here are separate properties. Each string
        /// passed to OnPropertyChanged must match its property name exactly; renaming a property
        /// without updating its string would send a name that no longer exists.
        /// </summary>
        public double b1
        {
            get { return _b1; }
            set { _b1 = value; OnPropertyChanged("b1"); }
        }

        public double h
        {
            get { return _h; }
            set { _h = value; OnPropertyChanged("h"); }
        }

        public double ey
        {
            get { return _ey; }
            set { _ey = value; OnPropertyChanged("ey"); }
        }

        public double L
        {
            get { return _L; }
            set { _L = value; OnPropertyChanged("L"); }
        }
    }


    /// <summary>
    /// Ten doubles. The upper-case L1, B1 and h1 are separate from l1, b1 and h, each with its own
    /// field and name string.
    /// </summary>
    public class TrapezOneModel : BaseViewModel
    {
        private double _l1;
        private double _b1;
        private double _ey;
        private double _ex1;
        private double _L;
        private double _B;
        private double _h;
        private double _L1;
        private double _B1;
        private double _h1;

        public double l1
        {
            get { return _l1; }
            set { _l1 = value; OnPropertyChanged("l1"); }
        }

        public double b1
        {
            get { return _b1; }
            set { _b1 = value; OnPropertyChanged("b1"); }
        }

        public double ey
        {
            get { return _ey; }
            set { _ey = value; OnPropertyChanged("ey"); }
        }
        public double ex1
        {
            get { return _ex1; }
            set { _ex1 = value; OnPropertyChanged("ex1"); }
        }
        public double L
        {
            get { return _L; }
            set { _L = value; OnPropertyChanged("L"); }
        }
        public double B
        {
            get { return _B; }
            set { _B = value; OnPropertyChanged("B"); }
        }

        public double h
        {
            get { return _h; }
            set { _h = value; OnPropertyChanged("h"); }
        }

        public double L1
        {
            get { return _L1; }
            set { _L1 = value; OnPropertyChanged("L1"); }
        }

        public double B1
        {
            get { return _B1; }
            set { _B1 = value; OnPropertyChanged("B1"); }
        }

        public double h1
        {
            get { return _h1; }
            set { _h1 = value; OnPropertyChanged("h1"); }
        }
    }

    /// <summary>
    /// Seven doubles whose names overlap those of TrapezOneModel, but each instance has its own
    /// fields, so setting a property on one instance leaves the others unchanged.
    /// </summary>
    public class TrapezStripModel : BaseViewModel
    {
        private double _B;
        private double _B1;
        private double _b1;
        private double _ey;
        private double _L;
        private double _h;
        private double _h1;

        public double B
        {
            get { return _B; }
            set { _B = value; OnPropertyChanged("B"); }
        }

        public double B1
        {
            get { return _B1; }
            set { _B1 = value; OnPropertyChanged("B1"); }
        }

        public double b1
        {
            get { return _b1; }
            set { _b1 = value; OnPropertyChanged("b1"); }
        }

        public double ey
        {
            get { return _ey; }
            set { _ey = value; OnPropertyChanged("ey"); }
        }

        public double L
        {
            get { return _L; }
            set { _L = value; OnPropertyChanged("L"); }
        }

        public double h
        {
            get { return _h; }
            set { _h = value; OnPropertyChanged("h"); }
        }

        /// <summary>
        /// Stores the value before notifying; swapping the two steps would let a listener that
        /// reads h1 during the call still see the old value.
        /// </summary>
        public double h1
        {
            get { return _h1; }
            set { _h1 = value; OnPropertyChanged("h1"); }
        }
    }
}
