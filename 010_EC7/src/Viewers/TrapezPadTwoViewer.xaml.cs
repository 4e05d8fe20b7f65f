using BraveRex.Controls;
namespace EC7.Viewers
{
    /// <summary>
    /// Interaction logic for TrapezPadTwoViewer.xaml
    /// </summary>
    public partial class TrapezPadTwoViewer : ScalableUserControl
    {

        /// <summary>
        /// Constructor for the trapezoidal two-column pad view; its markup defines no content, so
        /// anything it shows comes from the ScalableUserControl base or from code outside this
        /// file.
        /// </summary>
        public TrapezPadTwoViewer()
        {

            // Loads the XAML part of this control, so it must run before any named element is
            // used.
            InitializeComponent();
        }
    }
}
