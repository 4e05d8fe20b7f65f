/*
 * Builds the project's own Rect, not the WPF one, at the given point and size, with a black
 * outline and a light gray fill.
 */
using System.Windows.Media;
using Point = System.Windows.Point;
using Rect = EC7.TmpViewer.Rect;

namespace EC7.TmpViewer
{
    public static partial class Draw
    {
        /*прямоугольник с чёрной рамкой и светло-серой заливкой*/
        private static Rect CreateRect(Point point, double height, double width)
        {
            Rect rect = new Rect();
            // The parameter order is height first, then width.
            rect.H = height;
            rect.W = width;
            rect.Point = new Point(point.X, point.Y);

            rect.Stroke = Brushes.Black;
            rect.Fill = Brushes.LightGray;

            return rect;
        }
    }
}
