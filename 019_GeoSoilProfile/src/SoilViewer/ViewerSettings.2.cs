#pragma warning disable
using System.Windows.Media;

namespace GeoSoilProfile.SoilViewer
{
    /// <summary>
    /// Saves the color and other graphic specific things for the graphic control
    /// </summary>
    public class ViewerSettings
    {
        public SolidColorBrush arrowBrush;
        public SolidColorBrush chartBrush;
        public SolidColorBrush strokeBrush;
        public SolidColorBrush mainTextBrush;
        public SolidColorBrush chartTextBrush;
        public SolidColorBrush levelLineBrush;

        /// <summary>
        /// Inner margins inside the chart, in whole units.
        /// </summary>
        public int BottomInternalOffset;
        public int RightInternalOffset;
    }
}
