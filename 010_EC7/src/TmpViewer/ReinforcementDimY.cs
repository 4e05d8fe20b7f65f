/*
 * Draws a vertical dimension mark as a WPF shape: two short horizontal extension ticks, an
 * arrowhead on each tick, a leader line with a horizontal shelf for the label, and a small square
 * marker. Every figure is placed from Point, H and W. Each figure sits on the vertical line x =
 * Point.X + W/4. The tick and arrow sizes scale with StrokeThickness, so they grow with line
 * weight. The leader end and shelf length come from YTextFinish and XTextStart. All figures go
 * into one PathGeometry, which is rebuilt from the current property values each time it is read.
 */
using System.Windows;
using System.Windows.Media;
using System.Windows.Shapes;

namespace EC7.TmpViewer {
    public class ReinforcementDimY : Shape {

        /// <summary>
        /// Возвращает или задает первую точку обозначения вертикального размера
        /// </summary>
        public Point Point { get; set; }

        /// <summary>
        /// Возвращает или задает высоту разноски
        /// </summary>
        public double H { get; set; }

        /// <summary>
        /// Возвращает или задает ширину обозначения
        /// </summary>
        public double W { get; set; }


        /// <summary>
        /// Возвращает или задает смещение конца выноски по Y
        /// </summary>
        public double YTextFinish { get; set; }

        /// <summary>
        /// Возвращает или задает длину полки выноски по X
        /// </summary>
        public double XTextStart { get; set; }

        /// <summary>
        /// Создает экземпляр класса. 
        /// </summary>
        public ReinforcementDimY() {
            // All sizes default to 10 and the point to (0,0), so an unset instance still produces
            // visible geometry.
            Point = new Point();
            H = 10.0;
            W = 10.0;
            XTextStart = 10.0;
            YTextFinish = 10.0;

        }

        protected override Geometry DefiningGeometry {
            get {

                Point p = Point;

                PathFigure pathFigure;

                var pathGeometry = new PathGeometry();


                double h = H;
                double w = W;



                // НИЖНЯЯ линия
                pathFigure = new PathFigure();
                // Each tick is 40 × StrokeThickness long and centred on x = p.X + w/4. The lower
                // tick sits w/20 above p.Y + h/2, and the upper tick mirrors it. For p (0,0), w
                // 10, h 10 and StrokeThickness 1, the ticks run from x 22.5 to -17.5 at y 4.5 and
                // -4.5.
                pathFigure.StartPoint = new Point(p.X + w / 4 + StrokeThickness * 20, p.Y + h / 2 - w / 20);
                pathFigure.Segments.Add(new LineSegment(new Point(p.X + w / 4 - StrokeThickness * 20, p.Y + h / 2 - w / 20), true));
                pathGeometry.Figures.Add(pathFigure);

                // верхняя линия
                pathFigure = new PathFigure();
                pathFigure.StartPoint = new Point(p.X + w / 4 + StrokeThickness * 20, p.Y - h / 2 + w / 20);
                pathFigure.Segments.Add(new LineSegment(new Point(p.X + w / 4 - StrokeThickness * 20, p.Y - h / 2 + w / 20), true));
                pathGeometry.Figures.Add(pathFigure);

                // стрелка вверх
                pathFigure = new PathFigure();
                // The arrow tip lies on the upper tick. Its two arms end StrokeThickness × 20/6 to
                // each side and StrokeThickness × 20/3 below it, so the head points up. With the
                // numbers above, the arms end at x 2.5 ± 3.33 and y 2.17.
                pathFigure.StartPoint = new Point(p.X + w / 4 + StrokeThickness * 20 / 6, p.Y - h / 2 + w / 20 + StrokeThickness * 20 / 3);
                pathFigure.Segments.Add(new LineSegment(new Point(p.X + w / 4, p.Y - h / 2 + w / 20), true));
                pathFigure.Segments.Add(new LineSegment(new Point(p.X + w / 4 - StrokeThickness * 20 / 6, p.Y - h / 2 + w / 20 + StrokeThickness * 20 / 3), true));
                pathGeometry.Figures.Add(pathFigure);

                // стрелка вниз
                pathFigure = new PathFigure();
                // This arrow is the mirror of the upward one: its tip is on the lower tick and its
                // arms lie above it.
                pathFigure.StartPoint = new Point(p.X + w / 4 + StrokeThickness * 20 / 6, p.Y + h / 2 - w / 20 - StrokeThickness * 20 / 3);
                pathFigure.Segments.Add(new LineSegment(new Point(p.X + w / 4, p.Y + h / 2 - w / 20), true));
                pathFigure.Segments.Add(new LineSegment(new Point(p.X + w / 4 - StrokeThickness * 20 / 6, p.Y + h / 2 - w / 20 - StrokeThickness * 20 / 3), true));
                pathGeometry.Figures.Add(pathFigure);

                // Подпись 
                pathFigure = new PathFigure();                    
                // The leader runs from the upper tick down past the lower tick to YTextFinish
                // below p.Y + h/2, then turns left by XTextStart. With the numbers above it
                // reaches (2.5, 15) and then (-7.5, 15).
                pathFigure.StartPoint = new Point(p.X + w / 4, p.Y - h / 2 + w / 20);
                pathFigure.Segments.Add(new LineSegment(new Point(p.X + w / 4, p.Y + h / 2 + YTextFinish), true));
                pathFigure.Segments.Add(new LineSegment(new Point(p.X + w / 4 - XTextStart, p.Y + h / 2 + YTextFinish), true));
                pathGeometry.Figures.Add(pathFigure);

                // отметка
                pathFigure = new PathFigure();
                // The marker is a closed 2 × 2 square centred at (p.X + w/4, p.Y + h/4). Its size
                // is fixed and does not scale with StrokeThickness or W.
                pathFigure.StartPoint = new Point(p.X + w / 4 + 1, p.Y + h / 4 + 1);
                pathFigure.Segments.Add(new LineSegment(new Point(p.X + w / 4 + 1, p.Y + h / 4 - 1), true));
                pathFigure.Segments.Add(new LineSegment(new Point(p.X + w / 4 - 1, p.Y + h / 4 - 1), true));
                pathFigure.Segments.Add(new LineSegment(new Point(p.X + w / 4 - 1, p.Y + h / 4 + 1), true));
                pathFigure.IsClosed = true;
                pathGeometry.Figures.Add(pathFigure);




                return pathGeometry;
            }



        }

        /// <summary>
        /// Returns start shifted by v scaled by lenth, which is a distance of lenth along v when v
        /// has length 1.
        /// </summary>
        private Point PointAlongVector(Vector v, Point start, double lenth) {
            Point returnodpoint = new Point(start.X + v.X * lenth, start.Y + v.Y * lenth);
            return returnodpoint;
        }
    }
}
