using System.Windows;
using EC7.ViewModels;

namespace EC7.ViewerModels
{
    /// <summary>
    /// Model class representing the data entities shipped to the table entry area of the
    /// pad one view.
    /// </summary>
    public class PadOneModel : BaseViewModel
    {   
        /// <summary>
        /// The fields hold raw entries only; no value in this class is derived from another except
        /// Section1ShapeVisibility.
        /// </summary>
        private double _l1;
        private double _b1;
        private double _ey;
        private double _ex1;
        private double _L;
        private double _B;
        private double _h;
        /// <summary>
        /// pileRadius and numberOfPiles are independent; a radius can be held with zero piles and
        /// the other way round.
        /// </summary>
        private double _pileRadius;
        private int _numberOfPiles;
        private SelectionView selectionView;
        private ElementShape _pileShape;

        /// <summary>
        /// The l1 dimension eccentricity. Distance parallel to the pads width. N-S direction.
        /// </summary>
        public double l1
        {
            get { return _l1; }
            // As in every setter here, the value is stored before the change is announced, so a
            // listener reading l1 sees the new figure.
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
            set
            {
                _h = value;
                OnPropertyChanged(nameof(h));
            }
        }
	    /// <summary>
	    /// Radius of the 1st pile group.
	    /// </summary>
        public double pileRadius
        {
            get { return _pileRadius; }
            set
            {
                _pileRadius = value;
                OnPropertyChanged(nameof(pileRadius));
            }
        }

	    /// <summary>
	    /// Number of the piels in the 1st pile group.
	    /// </summary>
        public int numberOfPiles
        {
            get { return _numberOfPiles; }
            // Any int is accepted. Zero or a negative count keeps the pad sketch visible, because
            // Section1ShapeVisibility only tests for more than zero.
            set
            {
                _numberOfPiles = value;
                OnPropertyChanged(nameof(numberOfPiles));
                OnPropertyChanged(nameof(Section1ShapeVisibility));
            }
        }

        /// <summary>
        /// Select between the geometry view with its containing picture and the calculation view.
        /// </summary>
        public Visibility Section1ShapeVisibility
        {
             get{
                 // The sketch is hidden only when both hold: at least one pile, and a selection
                 // other than Geometry. With 3 piles on the Geometry selection it stays visible;
                 // with 3 piles on any other selection it is hidden.
                 if (numberOfPiles > 0 && selectionView != SelectionView.Geometry)
                 {
                    // Hidden, unlike Collapsed, keeps the sketch's layout space, so the
                    // surrounding table does not shift when the picture goes away.
                    return Visibility.Hidden;
                 }
                 return Visibility.Visible;
            }
        }
        

        /// <summary>
        /// Wraps the pile layout image.
        /// </summary>
        public ElementShape PileShape
        {
            get { return _pileShape; }
            // The shape is stored as given, and a null shape is announced like any other value.
            set
            {
                _pileShape = value;
                OnPropertyChanged(nameof(PileShape));
            }
        }


        /// <summary>
        /// This is the initializer for the view model class PadOneModel.
        /// </summary>
        public PadOneModel()
        {
        }

        /// <summary>
        /// A pile cap with the given number of piles, shown on the given page.
        /// </summary>
        public PadOneModel(int numberOfPiles, SelectionView selectionView)
        {
            _numberOfPiles = numberOfPiles;
            this.selectionView = selectionView;
        }
    }
}
