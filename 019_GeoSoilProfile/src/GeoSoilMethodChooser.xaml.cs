/*
 * Code-behind for a method chooser that blocks choosing method B with a message while the view
 * model's IsUserSoilWithin is true.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using GeoSoilDatabase.Resource;

namespace GeoSoilProfile
{
    /// <summary>
    /// Interaction logic for GeoSoilMethodChooser.xaml
    /// </summary>
    public partial class GeoSoilMethodChooser : UserControl
    {
        public GeoSoilMethodChooser()
        {
            InitializeComponent();
        }

        private void rbtMethodB_PreviewMouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            if (DataContext is GeoSoilViewModel)
            {
                if (((GeoSoilViewModel)DataContext).IsUserSoilWithin)
                {
                    MessageBox.Show(Strings.MethodBValidation, Strings.MessageBox_Information, MessageBoxButton.OK, MessageBoxImage.Hand);
                    // Handling the preview event stops the click before the radio button acts on
                    // it, so its checked state stays unchanged.
                    e.Handled = true;
                }
                else
                {
                    e.Handled = false;
                }
            }
        }
    }
}
