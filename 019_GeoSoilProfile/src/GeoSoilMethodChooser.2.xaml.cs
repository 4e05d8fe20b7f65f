/*
 * A method-choice control that stops its radio buttons from changing while the GeoSoilViewModel
 * reports IsUserSoilWithin, showing an information box instead.
 */
using GeoSoilDatabase;
using System.Windows.Controls;

namespace GeoSoilProfile
{
    /// <summary>
    /// GeoSoilMethodChooser.xaml 的交互逻辑
    /// </summary>
    public partial class GeoSoilMethodChooser : UserControl
    {
        public GeoSoilMethodChooser()
        {
            InitializeComponent();
        }

        private void RadioButton_PreviewMouseLeftButtonDown(object sender, System.Windows.Input.MouseButtonEventArgs e)
        {
            // With any other DataContext the click passes through untouched.
            if (!(DataContext is GeoSoilViewModel))
            {
                return;
            }
            if (!((GeoSoilViewModel)DataContext).IsUserSoilWithin)
            {
                e.Handled = false;
                return;
            }
            // Marking the preview event handled stops the RadioButton from receiving the click, so
            // its checked state stays as it was.
            e.Handled = true;
            System.Windows.MessageBox.Show(GeoSoilDatabase.Resource.Strings.MethodBValidation, GeoSoilDatabase.Resource.Strings.MessageBox_Information, System.Windows.MessageBoxButton.OK, System.Windows.MessageBoxImage.Hand);
        }
    }
}
