using BraveRex.Controls;
namespace EC7.Viewers
{
    /// <summary>
    /// Interaction logic for TrapezStripViewer.xaml
    /// </summary>
    public partial class TrapezStripViewer : ScalableUserControl
    {

        /// <summary>
        /// Constructor for the trapezoidal strip view; like the two-column pad view, its markup
        /// adds no child elements of its own.
        /// </summary>
        public TrapezStripViewer()
        {

            // Loads the XAML part of this control; named elements are only available after this
            // call.
            InitializeComponent();
        }
    }
}
