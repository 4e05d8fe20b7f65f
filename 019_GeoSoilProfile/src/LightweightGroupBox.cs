using System.Windows.Controls;

namespace GeoSoilProfile
{
    /// <summary>
    /// The frame around the soil profile viewer (GeoSoilProfileViewer.xaml): a plain group box
    /// holding one child.
    /// </summary>
    public class LightweightGroupBox : GroupBox
    {
    }
}
