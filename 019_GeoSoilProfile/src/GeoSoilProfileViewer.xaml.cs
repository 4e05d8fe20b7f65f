/*
 * Code-behind for a WPF user control whose constructor only loads the content declared in its
 * XAML.
 */
using System.Windows.Controls;
using Microsoft.Win32;

namespace GeoSoilProfile
{
    /// <summary>
    /// Interaction logic for GeoSoilProfileViewer.xaml
    /// </summary>
    public partial class GeoSoilProfileViewer : UserControl
    {
        public GeoSoilProfileViewer()
        {
            InitializeComponent();
        }
    }
}
