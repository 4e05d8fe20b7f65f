using System.Windows;
using System.Windows.Controls;

namespace GeoSoilProfile
{
    /// <summary>
    /// GeoSoilProfileViewer.xaml에 대한 상호 작용 논리
    /// </summary>
    public partial class GeoSoilProfileViewer : UserControl
    {
        /// <summary>
        /// Builds the light frame and the soil viewer declared in the markup; the named elements
        /// GroupBox and SoilViewer exist only after this call.
        /// </summary>
        public GeoSoilProfileViewer()
        {
            InitializeComponent();
        }
    }
}
