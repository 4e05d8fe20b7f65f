using EC7.ViewModels;

namespace EC7.ViewerModels
{
    /// <summary>
    /// Model class representing the data entities shipped to the table entry area of the
    /// pad two view.
    /// </summary>
    public class PadTwoModel : BaseViewModel
    {
        /// <summary>
        /// Column one uses l1, b1, ey and ex1. Column two has l2, b2 and ex2 but no second ey, so
        /// no N-S eccentricity is held for it here.
        /// </summary>
        private double _l1;
        private double _b1;
        private double _ey;
        private double _ex1;
        private double _L;
        private double _B;
        private double _h;
        /// <summary>
        /// The second-column fields are independent of the first; nothing here keeps the two
        /// columns within the pad's L and B.
        /// </summary>
        private double _l2;
        private double _b2;
        private double _ex2;

        /// <summary>
        /// The l1 dimension eccentricity. Distance parallel to the pads width. N-S direction.
        /// </summary>
        public double l1
        {
            get { return _l1; }
            // No value is checked against the pad size. Eccentricities larger than half of L or B
            // are stored unchanged.
            set
            {
                _l1 = value;
                OnPropertyChanged(nameof(l1));
            }
        }
        /// <summary>
        /// The b1 dimension eccentricity. Distance parallel to the pads length. E-W direction.
        /// </summary>
        public double b1
        {
            get { return _b1; }
            set
            {
                _b1 = value;
                OnPropertyChanged(nameof(b1));
            }
        }
        /// <summary>
        /// The ey dimension eccentricity. Distance parallel to the pads width. N-S direction.
        /// </summary>
        public double ey
        {
            get { return _ey; }
            set
            {
                _ey = value;
                OnPropertyChanged(nameof(ey));
            }
        }
        /// <summary>
        /// The ex1 dimension eccentricity. Distance parallel to the pads length.  E-W direction.
        /// </summary>
        public double ex1
        {
            get { return _ex1; }
            set
            {
                _ex1 = value;
                OnPropertyChanged(nameof(ex1));
            }
        }
        /// <summary>
        /// The l dimension. Pad dimension parallel to the pads width. Pad length in N-S direction.
        /// </summary>
        public double L
        {
            get { return _L; }
            set
            {
                _L = value;
                OnPropertyChanged(nameof(L));
            }
        }
        /// <summary>
        /// The b dimension. Pad dimension parallel to the pads length.  Pad width in N-S direction.
        /// </summary>
        public double B
        {
            get { return _B; }
            set
            {
                _B = value;
                OnPropertyChanged(nameof(B));
            }
        }
        /// <summary>
        /// The h dimension. Pad height above terrain.  Note that the h dimension is measured
        /// from the terrain.
        /// </summary>
        public double h
        {
            get { return _h; }
            // h is stored as typed and is not related to L or B in this class.
            set
            {
                _h = value;
                OnPropertyChanged(nameof(h));
            }
        }
        /// <summary>
        /// Pad width dimension, E-W, 2nd rectangular column.
        /// </summary>
        public double l2
        {
            get { return _l2; }
            // Like every setter in this class, the change is announced even when the new value
            // equals the old one.
            set
            {
                _l2 = value;
                OnPropertyChanged(nameof(l2));
            }
        }

        /// <summary>
        /// Pad length dimension, N-S, 2nd rectangular column.
        /// </summary>
        public double b2
        {
            get { return _b2; }
            set
            {
                _b2 = value;
                OnPropertyChanged(nameof(b2));
            }
        }

        /// <summary>
        /// Eccentricity along pad length, 2nd rectangular column. 
        /// </summary>
        public double ex2
        {
            get { return _ex2; }
            set
            {
                _ex2 = value;
                OnPropertyChanged(nameof(ex2));
            }
        }

        /// <summary>
        /// This is the initializer for the view model class PadTwoModel.
        /// </summary>
        public PadTwoModel()
        {
        }

    }
}
