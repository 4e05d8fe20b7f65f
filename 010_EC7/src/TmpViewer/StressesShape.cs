/*
 * Draws two smooth open curves as one WPF shape, one through SiPoint and one through DiPoint.
 * DefiningGeometry passes each point list to GetBezierPoints. That method keeps every input point
 * as an anchor and adds two control points around it: ComputeControlPoints supplies them for
 * interior anchors and Interpolate supplies them for the two end anchors. The resulting list is
 * the start point followed by groups of three, which is the order the drawing loops read. Nothing
 * is drawn unless both lists hold at least one point.
 */
using System;
using System.Windows;
using System.Windows.Media;
using System.Windows.Shapes;

namespace EC7.TmpViewer
{
    public class StressesShape : Shape
    {
        /// <summary>
        /// Anchor points of the curve built from DiPoint. They are read only when WPF asks for
        /// DefiningGeometry.
        /// </summary>
        private PointCollection diPoints = new PointCollection();

        public PointCollection DiPoint
        {
            get
            {
                return this.diPoints;
            }
            set
            {
                this.diPoints = value;
            }
        }

        private PointCollection siPoints = new PointCollection();

        public PointCollection SiPoint
        {
            get
            {
                return this.siPoints;
            }
            set
            {
                this.siPoints = value;
            }
        }

        protected override Geometry DefiningGeometry
        {
            get
            {
                // If either list is null or empty, no geometry is returned, so the other curve is
                // not drawn either.
                if (this.siPoints == null || this.siPoints.Count < 1)
                {
                    return null;
                }
                if (this.diPoints == null || this.diPoints.Count < 1)
                {
                    return null;
                }
                StreamGeometry streamGeometry = new StreamGeometry();
                using (StreamGeometryContext streamGeometryContext = streamGeometry.Open())
                {
                    // A smoothness of 0.5 becomes a control factor of 1/6 inside GetBezierPoints.
                    // Passing false builds an open curve whose ends are not joined.
                    PointCollection pointCollection = GetBezierPoints(this.siPoints, 0.5, false);
                    streamGeometryContext.BeginFigure(pointCollection[0], true, false);
                    // After the start point, entries come in triples of control, control, anchor.
                    // With 3 input points there are 7 entries, which give one segment from indices
                    // 1 to 3 and another from 4 to 6.
                    for (int i = 1; i < pointCollection.Count; i += 3)
                    {
                        streamGeometryContext.BezierTo(pointCollection[i], pointCollection[i + 1], pointCollection[i + 2], true, false);
                    }
                }
                StreamGeometry streamGeometry2 = new StreamGeometry();
                using (StreamGeometryContext streamGeometryContext2 = streamGeometry2.Open())
                {
                    PointCollection pointCollection2 = GetBezierPoints(this.diPoints, 0.5, false);
                    streamGeometryContext2.BeginFigure(pointCollection2[0], true, false);
                    for (int j = 1; j < pointCollection2.Count; j += 3)
                    {
                        streamGeometryContext2.BezierTo(pointCollection2[j], pointCollection2[j + 1], pointCollection2[j + 2], true, false);
                    }
                }
                // Putting both figures in one group makes the Shape's Fill and Stroke apply to
                // both curves.
                GeometryGroup geometryGroup = new GeometryGroup();
                geometryGroup.Children.Add(streamGeometry);
                geometryGroup.Children.Add(streamGeometry2);
                return geometryGroup;
            }
        }

        /// <summary>
        /// Both control points lie on a line through the middle point, parallel to the chord from
        /// the first point to the third. Example: (0,0), (1,1), (2,0) with factor 1/6 gives dx=2
        /// and dy=0, so first=(0.667,1) and second=(1.333,1).
        /// </summary>
        private static void ComputeControlPoints(Point[] points, double factor, out Point first, out Point second)
        {
            double dx = points[2].X - points[0].X;
            double dy = points[2].Y - points[0].Y;
            second = new Point(points[1].X + factor * dx, points[1].Y + factor * dy);
            first = new Point(points[1].X - factor * dx, points[1].Y - factor * dy);
        }

        /// <summary>
        /// Moves from start toward end by the given fraction. From (0,0) toward (6,0) with factor
        /// 1/6, the result is (1,0).
        /// </summary>
        private static void Interpolate(Point start, Point end, double factor, out Point result)
        {
            result = new Point(factor * (end.X - start.X) + start.X, factor * (end.Y - start.Y) + start.Y);
        }

        /// <summary>
        /// Returns the start anchor followed by triples of control, control, anchor for cubic
        /// Bezier segments.
        /// </summary>
        private static PointCollection GetBezierPoints(PointCollection points, double smoothness, bool isClosed)
        {
            int count;
            if (isClosed)
            {
                // A closed curve has one more segment, running back to the first point, and
                // repeats the first point at the end.
                count = (points.Count + 1) * 3 - 2;
            }
            else
            {
                // An open curve has n anchors plus 2 controls for each of its n-1 segments, so the
                // count is n + 2(n-1) = 3n - 2.
                count = points.Count * 3 - 2;
            }
            double factor = smoothness * 0.3333333333333333;
            Point[] bezierPoints = new Point[count];
            for (int i = 0; i < count; i++)
            {
                bezierPoints[i] = default(Point);
            }
            try
            {
                Point point;
                Point point2;
                if (!isClosed)
                {
                    // The first control point lies 1/6 of the way from the first point toward the
                    // second when smoothness is 0.5.
                    Interpolate(points[0], points[1], factor, out point);
                    bezierPoints[0] = points[0];
                    bezierPoints[1] = point;
                }
                // Each pass places the control before interior anchor j+1, the anchor itself, and
                // the control after it. When the curve is closed, the modulo wraps the third point
                // back to the start.
                for (int j = 0; j < points.Count - (isClosed ? 1 : 2); j++)
                {
                    ComputeControlPoints(new Point[]
                    {
                        points[j],
                        points[j + 1],
                        points[(j + 2) % points.Count]
                    }, factor, out point, out point2);
                    bezierPoints[3 * j + 2] = point;
                    bezierPoints[3 * j + 3] = points[j + 1];
                    bezierPoints[3 * j + 4] = point2;
                }
                if (isClosed)
                {
                    // For a closed curve, the control points around points[0] use the last point
                    // and points[1].
                    ComputeControlPoints(new Point[]
                    {
                        points[points.Count - 1],
                        points[0],
                        points[1]
                    }, factor, out point, out point2);
                    bezierPoints[count - 2] = point;
                    bezierPoints[0] = points[0];
                    bezierPoints[1] = point2;
                    // The closing segment ends on the first anchor.
                    bezierPoints[count - 1] = bezierPoints[0];
                }
                else
                {
                    // The last control point sits 1/6 of the way from the last point back toward
                    // the one before it.
                    Interpolate(points[points.Count - 1], points[points.Count - 2], factor, out point);
                    bezierPoints[count - 2] = point;
                    bezierPoints[count - 1] = points[points.Count - 1];
                }
            }
            catch (IndexOutOfRangeException)
            {
            }
            catch (ArgumentOutOfRangeException)
            {
            }
            return new PointCollection(bezierPoints);
        }

        private Point OffsetPoint(Vector direction, Point origin, double distance)
        {
            Point result = new Point(origin.X + direction.X * distance, origin.Y + direction.Y * distance);
            return result;
        }

        public StressesShape()
        {
        }
    }
}
