/*
 * Code-behind for a selection view whose constructor builds the content defined in its XAML; the
 * image mouse handler has an empty body.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using BIMCommonUtils.Controls;
namespace EC7.Views
{
    public partial class SelectView : UserControl
    {
        #region Common
        public SelectView()
        {
            // Builds the elements declared in the matching XAML for this view.
            InitializeComponent();
        }
        #region Button
        private void Image_MouseLeftButtonDown(object sender, System.Windows.Input.MouseButtonEventArgs e)
        {
        }

        #endregion Button

        #endregion Common


    }
}
