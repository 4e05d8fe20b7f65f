using EC7.ViewModels;


namespace EC7.ViewerModels
{
    /// <summary>
    /// Model class representing the data entities shipped to the table entry area of the
    /// circular pad one view.  More or less the same as the other padOne model but this
    /// model is stripped of pile details.
    /// </summary>
    public class CircPadOneModel : BaseViewModel
    {
        /// <summary>
        /// Each backing field starts at zero or false, so a freshly built model shows zero figures
        /// until the table fills it.
        /// </summary>
        private double _r;
        private double _b1;
        private double _l1;
        private double _h;
        private double _ey;
        private double _ex1;
        private double _r1;
        private bool _isCircCol;

        /// <summary>
        /// The R pad radius.
        /// </summary>
        public double R
        {
            get { return _r; }
            // No range or equality check is made: negative, zero or repeated values are stored and
            // announced the same way.
            set
            {
                _r = value;
                // nameof keeps the announced name in step with the property if it is renamed, so
                // bound table cells keep updating.
                OnPropertyChanged(nameof(R));
            }
        }

        /// <summary>
        /// The b 1 pad dimension.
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
        /// The 1 1 pad dimension.
        /// </summary>
        public double l1
        {
            get { return _l1; }
            set
            {
                _l1 = value;
                OnPropertyChanged(nameof(l1));
            }
        }

        /// <summary>
        /// The h pad height.
        /// </summary>
        public double h
        {
            get { return _h; }
            set
            {
                _h = value;
                OnPropertyChanged(nameof(h));
            }
        }

        /// <summary>
        /// The ey eccentricity distance in the N-S direction. 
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
        /// The ex1 eccentricity distance in the E-W direction. 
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
        /// The r1 eqivalent col radius for a column theta 45 degree. 
        /// </summary>
        public double r1
        {
            get { return _r1; }
            set
            {
                _r1 = value;
                OnPropertyChanged(nameof(r1));
            }
        }

        /// <summary>
        /// Model level flag to state that a circular column is in use.
        /// </summary>
        public bool isCircCol
        {
            // The flag is stored as given; R, b1, l1 and r1 keep their values when it changes.
            get { return _isCircCol; }
            set
            {
                _isCircCol = value;
                OnPropertyChanged(nameof(isCircCol));
            }
        }


        /// <summary>
        /// This is the initializer for the view model class CircPadOneModel.
        /// Since the base class handles all the initialization required for this Model class,
        /// there is no local intializer code needed.
        /// </summary>
        public CircPadOneModel()
        {
        }

    }

}
