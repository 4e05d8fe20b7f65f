/*
 * Draws open rectangles as WPF shapes centred on Point, with width W and height H. Each class
 * builds one path figure through the four corners, starting top-left and going clockwise, and
 * chooses per segment whether a side is stroked. OpenRect draws only the two vertical sides, and
 * OpenRectH draws only the two horizontal sides.
 */
using System.Windows;
using System.Windows.Media;
using System.Windows.Shapes;
namespace EC7.TmpViewer
{
    public class OpenRect : Shape
    {
        private Point point = default(Point);
        private double height = default(double);
        private double width = default(double);
        public Point Point
        {
            get
            {
                return point;
            }
            set
            {
                point = value;
            }
        }
        public double H
        {
            get
            {
                return height;
            }
            set
            {
                height = value;
            }
        }
        public double W
        {
            get
            {
                return width;
            }
            set
            {
                width = value;
            }
        }
        /// <summary>
        /// Corners lie half of W and half of H from the centre. For example, centre (50,20) with W
        /// 10 and H 4 gives (45,18), (55,18), (55,22) and (45,22).
        /// </summary>
        protected override Geometry DefiningGeometry
        {
            get
            {
                double h = H;
                double w = W;
                Point center = point;
                PathFigure figure = new PathFigure();
                figure.StartPoint = new Point(center.X - (w / 2.0), center.Y - (h / 2.0));
                // The false argument leaves the top edge unstroked, so only the right side drawn
                // next and the closing left side show.
                figure.Segments.Add(new LineSegment(new Point(center.X + (w / 2.0), center.Y - (h / 2.0)), false));
                figure.Segments.Add(new LineSegment(new Point(center.X + (w / 2.0), center.Y + (h / 2.0)), true));
                figure.Segments.Add(new LineSegment(new Point(center.X - (w / 2.0), center.Y + (h / 2.0)), false));
                PathGeometry geometry = new PathGeometry();
                // Closing the figure adds the bottom-left to top-left segment, which is stroked,
                // and this is how the left side gets drawn.
                figure.IsClosed = true;
                geometry.Figures.Add(figure);
                return geometry;
            }
        }
        /// <summary>
        /// Moves origin along direction scaled by distance, so a unit vector moves it exactly
        /// distance units.
        /// </summary>
        private Point OffsetPoint(Vector direction, Point origin, double distance)
        {
            Point point = new Point(origin.X + (direction.X * distance), origin.Y + (direction.Y * distance));
            return point;
        }
    }
    public partial class OpenRectH : Shape
    {
        private Point point = default(Point);
        private double height = default(double);
        private double width = default(double);
        public Point Point
        {
            get
            {
                return point;
            }
            set
            {
                point = value;
            }
        }
        public double H
        {
            get
            {
                return height;
            }
            set
            {
                height = value;
            }
        }
        public double W
        {
            get
            {
                return width;
            }
            set
            {
                width = value;
            }
        }
        protected override Geometry DefiningGeometry
        {
            get
            {
                double h = H;
                double w = W;
                Point center = point;
                PathFigure figure = new PathFigure();
                figure.StartPoint = new Point(center.X - (w / 2.0), center.Y - (h / 2.0));
                // Here the top and bottom segments are stroked and the right side is not.
                figure.Segments.Add(new LineSegment(new Point(center.X + (w / 2.0), center.Y - (h / 2.0)), true));
                figure.Segments.Add(new LineSegment(new Point(center.X + (w / 2.0), center.Y + (h / 2.0)), false));
                figure.Segments.Add(new LineSegment(new Point(center.X - (w / 2.0), center.Y + (h / 2.0)), true));
                PathGeometry geometry = new PathGeometry();
                // The figure stays open, so no left side is drawn.
                figure.IsClosed = false;
                geometry.Figures.Add(figure);
                return geometry;
            }
        }
        private Point OffsetPoint(Vector direction, Point origin, double distance)
        {
            Point point = new Point(origin.X + (direction.X * distance), origin.Y + (direction.Y * distance));
            return point;
        }
        /// <summary>
        /// Starts as a 10 by 10 box centred on the default point (0,0).
        /// </summary>
        public OpenRectH()
        {
            point = default(Point);
            height = 10.0;
            width = 10.0;
            cse(this);
        }
    }
}
