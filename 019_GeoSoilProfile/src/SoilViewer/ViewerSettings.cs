/*
 * Holds the brushes and the two internal offsets that the soil viewer draws with, as public
 * mutable fields that the constructor leaves unset.
 */
using System.Windows.Media;

namespace GeoSoilProfile.SoilViewer
{
    public class ViewerSettings
    {
        public SolidColorBrush arrowBrush;

        public SolidColorBrush chartBrush;

        public SolidColorBrush strokeBrush;

        public SolidColorBrush mainTextBrush;

        public SolidColorBrush chartTextBrush;

        public SolidColorBrush levelLineBrush;

        public int BottomInternalOffset;

        public int RightInternalOffset;

        public ViewerSettings()
        {
        }
    }
}
