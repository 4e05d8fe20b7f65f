/*
 * Wraps a one-pixel WPF line segment, drawn with a solid brush of the given colour from (x0, y0)
 * to (x1, y1), and hands it out as a FrameworkElement for placement in a panel.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using System.Windows.Shapes;


namespace GeoSoilProfile.SoilViewer
{
    public class CLine
    {
        protected System.Windows.Shapes.Line _l;

        public CLine(System.Windows.Media.Color c, double x0, double y0, double x1, double y1)
        {
            _l = new System.Windows.Shapes.Line();

            _l.StrokeThickness = 1; 
            _l.Stroke = new SolidColorBrush(c);

            _l.X1 = x0;
            _l.Y1 = y0;
            _l.X2 = x1;
            _l.Y2 = y1;
        }

        /// <summary>
        /// Returns the wrapped Line itself, so any change the caller makes to the returned element
        /// alters this instance's line.
        /// </summary>
        public System.Windows.FrameworkElement GetShape()
        {
            System.Windows.FrameworkElement fe = new System.Windows.FrameworkElement();

            fe = _l;

            return fe;
        }
    }
}
