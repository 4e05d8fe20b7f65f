/*
 * Draws an axis-aligned rectangle as a WPF shape, centred on Point, with width W and height H.
 * DefiningGeometry reads these three properties each time it is evaluated and builds one closed
 * figure through the four corners.
 */
using System.Windows;
using System.Windows.Media;
using System.Windows.Shapes;

namespace EC7.TmpViewer {
    /// <summary>
    /// Описывает правильный прямоугольник 
    /// </summary>
    public class Rect : Shape {

        /// <summary>
        /// Возвращает или задает центр прямоугольника
        /// </summary>
        public Point Point { get; set; }

        /// <summary>
        /// Возвращает или задает ширину прямоугольника
        /// </summary>
        public double W { get; set; }

        /// <summary>
        /// Возвращает или задает высоту прямоугольника
        /// </summary>
        public double H { get; set; }

        /// <summary>
        /// Создает экземпляр класса. 
        /// </summary>
        public Rect() {
            // Both sides start at 10, so a shape whose sizes are never set still draws as a 10 by
            // 10 square.
            W = 10.0;
            H = 10.0;
        }

        protected override Geometry DefiningGeometry {
            get {

                Point p = Point;

                PathFigure pathFigure;

                var pathGeometry = new PathGeometry();

               
                double w = W;
                double h = H;

                // Corners in order: left-top, left-bottom, right-bottom, right-top. In WPF y grows
                // downward, so Y - h/2 is the upper edge. For Point (0,0), W 4 and H 2 they are
                // (-2,-1), (-2,1), (2,1), (2,-1).
                Point[] points = new Point[] {
                    new Point(p.X-w/2, p.Y-h/2),
                    new Point(p.X-w/2, p.Y+h/2),
                    new Point(p.X+w/2, p.Y+h/2),
                    new Point(p.X+w/2, p.Y-h/2),

                };

                pathFigure = new PathFigure();
                pathFigure.StartPoint = new Point(p.X-w/2, p.Y-h/2);


                // The path runs to the corners in the order 3, 2, 1 and so goes round the outline
                // without crossing itself.
                pathFigure.Segments.Add(new LineSegment(points[3], true));
                pathFigure.Segments.Add(new LineSegment(points[2], true));
                pathFigure.Segments.Add(new LineSegment(points[1], true));
                // Closing the figure adds the fourth edge back to the start point.
                pathFigure.IsClosed = true;

                pathGeometry.Figures.Add(pathFigure);


                return pathGeometry;
            }
        }


        /// <summary>
        /// Returns start shifted by v scaled by lenth. If v has length 1, the point lies lenth
        /// units from start.
        /// </summary>
        private Point PointAlongVector(Vector v, Point start, double lenth) {
            Point returnodpoint = new Point(start.X + v.X * lenth, start.Y + v.Y * lenth);
            return returnodpoint;
        }

    }
}
