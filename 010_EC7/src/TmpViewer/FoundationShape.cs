using System.Windows.Media;
using System.Windows;
using System.Windows.Shapes;

namespace EC7.TmpViewer
{
    // Custom shape
    public class FoundationShape : Shape
    {
        /// <summary>
        /// Coordinates are WPF screen units with Y growing downward, so points above Point are
        /// found by subtracting from Y.
        /// </summary>
        public Point Point { get; set; } // bottom middle point of foundation
        public Point GPoint1 { get; set; } // right point of the top of the column
        public Point GPoint2 { get; set; } // left point of the top of the column
        public double H { get; set; } // height of foundation
        public double ColH { get; set; } // height of the top of the column above Point
        public double W { get; set; } // width of foundation


        /// <summary>
        /// Defaults give a visible 10 by 10 outline before any size is set.
        /// </summary>
        public FoundationShape()
        {
            Point = new Point();
            GPoint1 = new Point();
            GPoint2 = new Point();
            H = 10;
            ColH = 10;
            W = 10;
        }

        /// <summary>
        /// Rebuilt on every read; GPoint1 and GPoint2 are overwritten here, so values assigned to
        /// them from outside never reach the drawing.
        /// </summary>
        protected override Geometry DefiningGeometry
        {
            get
            {
                double currentH, w, colH;
                Point originPoint;
                PathFigure g;
                PathGeometry geometry;

                currentH = H;
                w = W;
                colH = ColH;
                originPoint = Point;
                g = new PathFigure();

                /*
                 Drawing:
                    1. GPoint1 and GPoint2: right and left points of the top of the column
                    2. Starting point: GPoint1
                    3. Right side of the column down to the top of the foundation
                    4. Around the foundation: top right, bottom right, bottom left, top left
                    5. Left side of the column up to GPoint2 (the figure stays open)
                 */

                // STEP 1
                GPoint2 = new Point(originPoint.X - w / 6, originPoint.Y - colH);
                // The column is a third of the foundation width, centred on Point: with W = 12 the
                // column edges sit at X - 2 and X + 2.
                GPoint1 = new Point(originPoint.X + w / 6, originPoint.Y - colH);

                // STEP 2
                SetStartPoint(g, GPoint1);
                // This segment has zero length because the figure already starts at GPoint1; it
                // adds no visible line.
                g.Segments.Add(new LineSegment(GPoint1, true));

                // STEP 3
                AddSegment(GetSegments(g), new LineSegment(new Point(originPoint.X + w / 6, originPoint.Y - currentH), true));

                // STEP 4
                AddSegment(GetSegments(g), new LineSegment(new Point(originPoint.X + w / 2, originPoint.Y - currentH), true));
                // Negative or zero H or W are not rejected, so the outline can fold over itself or
                // collapse to a line.
                AddSegment(GetSegments(g), new LineSegment(new Point(originPoint.X + w / 2, originPoint.Y), true));
                AddSegment(g.Segments, new LineSegment(new Point(originPoint.X - w / 2, originPoint.Y), true));
                AddSegment(GetSegments(g), new LineSegment(new Point(originPoint.X - w / 2, originPoint.Y - currentH), true));

                // STEP 5
                AddSegment(GetSegments(g), new LineSegment(new Point(originPoint.X - w / 6, originPoint.Y - currentH), true));
                // The figure stays open, so the top edge of the column between GPoint2 and GPoint1
                // is never drawn.
                AddSegment(g.Segments, new LineSegment(GPoint2, true));

                geometry = new PathGeometry();
                SetClosed(g, false);

                // Important!! 
                AddFigure(GetFigures(geometry), g);

                // A new geometry on each call means property changes show only when WPF asks for
                // the geometry again.
                return geometry;
            }
        }

        // Vector handling
        Point MovePoint(Vector v, Point p, double deltaH)
        {
            // deltaH scales the vector, so a unit vector moves the point exactly deltaH units.
            Point newP = new Point(p.X + v.X * deltaH, p.Y + v.Y * deltaH);

            return newP;
        }

        internal static void SetStartPoint(object a, Point b)
        {
            ((PathFigure)a).StartPoint = b;
        }

        internal static object GetSegments(object a)
        {
            return ((PathFigure)a).Segments;
        }

        internal static void AddSegment(object a, object b)
        {
            ((PathSegmentCollection)a).Add((PathSegment)b);
        }

        internal static void SetClosed(object a, bool b)
        {
            ((PathFigure)a).IsClosed = b;
        }

        internal static object GetFigures(object a)
        {
            return ((PathGeometry)a).Figures;
        }

        internal static void AddFigure(object a, object b)
        {
            ((PathFigureCollection)a).Add((PathFigure)b);
        }
    }
}
