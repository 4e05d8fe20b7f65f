namespace EC7.Views
{
    using System.Windows;
    using System.Windows.Controls;
    using System.Windows.Markup;
    
    
    /// <summary>
    /// Logique d'interaction pour DrawingParametersView.xaml
    /// </summary>
    public partial class DrawingParametersView : System.Windows.Controls.UserControl {
        
        /// <summary>
        /// DrawingParametersView
        /// </summary>
        public DrawingParametersView() {
            // Loads the markup and creates the named spin boxes; the fields for them are unset
            // until this runs.
            this.InitializeComponent();
        }
    }
}
