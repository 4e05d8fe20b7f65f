/*
 * Models a 2D line segment as a start point, a stored end point and a cached difference (_dx,
 * _dy). Positions are found parametrically as start plus t times that difference, with t = 0 at
 * the start and t = 1 at the end. The constructors, Set, CopyFrom and Scale assign _pt2 and the
 * difference together. PointAtParam, EndPoint, Length and IntersectWith read only the start point
 * and the difference. IsPointOn, the Line2d tests and LineIntersect instead build a Line2d through
 * _pt1 and _pt2.
 */
#region Using directives
using System;
using System.Linq;
// ReSharper disable UnusedType.Global


#endregion

namespace EC7.Calculation
{
    public class LineSeg2d
    {
        //--------------------------------------------------------------------------
        private Point2d _pt1;
        /// <summary>
        /// Set and CopyFrom copy coordinates into these two instances rather than keeping the
        /// caller's objects.
        /// </summary>
        private Point2d _pt2;
        /// <summary>
        /// _dx and _dy hold end minus start; for (1,2) to (4,6) they are 3 and 4, so Length is 5.
        /// </summary>
        private double _dx;
        private double _dy;
        /// <summary>
        /// The format that ToString fills with the start and end points; the static constructor
        /// assigns it once.
        /// </summary>
        private static readonly string _str;
        //--------------------------------------------------------------------------
        public double Length
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get { return Math.Sqrt(_dx * _dx + _dy * _dy); }
        }

        public Vector2d Direction
        {
            // The vector is not normalised, so its magnitude equals Length, and a zero-length
            // segment gives a zero vector.
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get { return new Vector2d(_dx, _dy); }
        }

        //--------------------------------------------------------------------------
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public LineSeg2d()
        {
            // The difference keeps its default of zero, so Length is 0 and ParamOf divides by zero
            // until Set is called.
            _pt1 = new Point2d();
            _pt2 = new Point2d();
        }

        //--------------------------------------------------------------------------
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public LineSeg2d(double x1, double y1, double x2, double y2)
        {
            // The points are allocated first because Set writes into the existing instances rather
            // than replacing them.
            _pt1 = new Point2d();
            _pt2 = new Point2d();
            Set(x1, y1, x2, y2);
        }

        //--------------------------------------------------------------------------
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public LineSeg2d(Point2d pt1, Point2d pt2)
        {
            _pt1 = new Point2d();
            _pt2 = new Point2d();
            Set(pt1, pt2);
        }

        //--------------------------------------------------------------------------
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public LineSeg2d(Point2d pt, Vector2d v)
        {
            // Here the difference is taken straight from v rather than computed from the two
            // points.
            _pt1 = new Point2d();
            _pt1.CopyFrom(pt);
            _pt2 = pt + v;
            _dx = v.X;
            _dy = v.Y;
        }

        //--------------------------------------------------------------------------
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public void Set(double x1, double y1, double x2, double y2)
        {
            // The difference is computed from the raw coordinates, then both stored points are
            // overwritten in place.
            _dx = x2 - x1;
            _dy = y2 - y1;
            _pt2.Set(x2, y2);
            _pt1.Set(x1, y1);
        }

        //--------------------------------------------------------------------------
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public void Set(Point2d pt1, Point2d pt2)
        {
            _dx = pt2.X - pt1.X;
            _dy = pt2.Y - pt1.Y;
            _pt2.CopyFrom(pt2);
            _pt1.CopyFrom(pt1);
        }

        //--------------------------------------------------------------------------
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public void CopyFrom(LineSeg2d ls)
        {
            // The cached difference is copied along with the points, so nothing needs recomputing.
            _pt1.CopyFrom(ls._pt1);
            _pt2.CopyFrom(ls._pt2);
            _dx = ls._dx;
            _dy = ls._dy;
        }

        //--------------------------------------------------------------------------
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public Point2d StartPoint()
        {
            // Returns a new Point2d so callers cannot move the stored start point through the
            // result.
            return new Point2d(_pt1);
        }

        //--------------------------------------------------------------------------
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public Point2d EndPoint()
        {
            // The end point is rebuilt from the start point and direction.
            return PointAtParam(1);
        }

        //--------------------------------------------------------------------------
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public bool Equals(LineSeg2d ls, double tolerance)
        {
            // Start is compared with start and end with end, so a segment and its reverse are not
            // equal.
            return EndPoint().Equals(ls.EndPoint(), tolerance) && StartPoint().Equals(ls.StartPoint(), tolerance);
        }

        //--------------------------------------------------------------------------
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public Point2d PointAtParam(double t)
        {
            // For start (1,2), difference (3,4) and t = 0.5 this gives (2.5, 4); t outside 0..1
            // extrapolates along the line.
            return new Point2d(_pt1.X + _dx * t, _pt1.Y + _dy * t);
        }

        //--------------------------------------------------------------------------
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public Point2d[] GetSamplePoints(int count)
        {
            // Returns count evenly spaced points from t = 0 towards t = 1. With count 1, dt is
            // infinite but only t = 0 is used. With count 0, dt is -1 and an empty array comes
            // back. A negative count makes the array allocation throw.
            var pts = new Point2d[count];
            var dt = 1.0 / (count - 1);
            var i = 0;
            // t grows by repeated addition, so the last sample's t can differ slightly from
            // exactly 1.
            for (var t = 0.0; i < count; t += dt)
            {
                var pt = PointAtParam(t);
                pts[i] = pt;
                ++i;
            }

            return pts;
        }

        //--------------------------------------------------------------------------
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public double ParamOf(Point2d pt)
        {
            // Only x is used: for start x 1, _dx 3 and point x 2.5 the result is 0.5. For a
            // vertical segment _dx is zero, so the division yields infinity or NaN. The point is
            // not checked to lie on the segment.
            return (pt.X - _pt1.X) / _dx;
        }

        //--------------------------------------------------------------------------
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public void Scale(double scale)
        {
            // The start point stays fixed and Length, EndPoint and PointAtParam follow the new
            // direction; _pt2, used by IsPointOn and the Line2d tests, moves with it.
            _dx *= scale;
            _dy *= scale;
            _pt2 = PointAtParam(1);
        }

        //--------------------------------------------------------------------------
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public bool IntersectWith(LineSeg2d ln, out Point2d pt, out double t1, out double t2)
        {
            // Solves start + t1·(cx,cy) = ln.start + t2·(ex,ey) by Cramer's rule, where det is the
            // determinant of that 2x2 system.
            var ax = _pt1.X;
            var ay = _pt1.Y;
            var cx = _dx;
            var cy = _dy;
            var dx = ln._pt1.X;
            var dy = ln._pt1.Y;
            var ex = ln._dx;
            var ey = ln._dy;
            pt = new Point2d();
            t1 = 0.0;
            t2 = 0.0;
            // Parallel or collinear segments (|det| at most 1e-8) return false with pt default and
            // t1, t2 zero, even when collinear segments overlap.
            var det = ex * cy - cx * ey;
            if (Math.Abs(det) > 1e-8)
            {
                // Example: this segment runs (0,0) to (2,2) and ln runs (0,2) with difference
                // (2,-2). Then det = 8, p = 4 and q = 4, so t1 = t2 = 0.5 and pt is (1,1).
                var p = cx * (dy - ay) - cy * (dx - ax);
                t2 = p / det;
                var q = ex * (dy - ay) - ey * (dx - ax);
                t1 = q / det;
                // Both parameters must lie in 0..1, endpoints included, for the crossing to be on
                // both segments. On failure, t1 and t2 still hold the computed values for the two
                // lines' crossing.
                if (0.0 <= t1 && t1 <= 1.0 && 0.0 <= t2 && t2 <= 1.0)
                {
                    pt = PointAtParam(t1);
                    return true;
                }
            }
            return false;
        }

        //--------------------------------------------------------------------------
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public bool IsIntersect(Line2d line)
        {
            // True when the product of Line2d.Function at both ends is zero or negative, that is,
            // the values differ in sign or one of them is zero.
            var k1 = line.Function(_pt1) * line.Function(_pt2);
            if (!(k1 <= 0))
                return false;
            return true;
        }

        //--------------------------------------------------------------------------
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public bool IsInternalIntersect(Line2d line)
        {
            // The strict comparison excludes segments that only touch the line at an end.
            var k1 = line.Function(_pt1) * line.Function(_pt2);
            if (!(k1 < 0))
                return false;
            return true;
        }

        //--------------------------------------------------------------------------
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public bool IsInternalIntersect(LineSeg2d seg)
        {
            // The segments cross at an interior point only if each strictly separates the other's
            // end points; the second test runs only when the first passes.
            var b = new Line2d(seg._pt1, seg._pt2);
            var k = false;
            Line2d a;
            bool mark;
            a = new Line2d(_pt1, _pt2);
            mark = seg.IsInternalIntersect(a);
            if (mark)
                k = IsInternalIntersect(b);
            return mark && k;
        }

        //--------------------------------------------------------------------------
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public Point2d LineIntersect(Line2d l)
        {
            // Extends this segment to a Line2d through both stored points and delegates, so the
            // result may lie outside the segment.
            var l0 = new Line2d(_pt1, _pt2);
            return l.LineIntersect(l0);
        }

        //--------------------------------------------------------------------------
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public void ShiftBy(Vector2d vShift)
        {
            // Translation leaves _dx and _dy unchanged, so only the two points move.
            _pt1 = _pt1 + vShift;
            _pt2 = _pt2 + vShift;
        }

        //--------------------------------------------------------------------------
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public bool IsPointOn(Point2d p)
        {
            double xmin, xmax, ymin, ymax;
            // An exact bounding-box check comes first. Only points inside the box reach the Line2d
            // test, which limits the answer to the segment itself.
            xmax = Math.Max(_pt1.X, _pt2.X);
            xmin = Math.Min(_pt1.X, _pt2.X);
            if (p.X >= xmin && p.X <= xmax)
            {
                ymax = Math.Max(_pt1.Y, _pt2.Y);
                ymin = Math.Min(_pt1.Y, _pt2.Y);
                if (p.Y >= ymin && p.Y <= ymax)
                {
                    var l = new Line2d(_pt1, _pt2);
                    return l.IsPointOn(p);
                }
            }
            return false;
        }

        //--------------------------------------------------------------------------
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public override bool Equals(object obj)
        {
            // Null and non-LineSeg2d arguments give false; the points are compared with Point2d's
            // own Equals.
            var _obj = obj as LineSeg2d;
            if (_obj == null)
                return false;
            return EndPoint().Equals(_obj.EndPoint()) && StartPoint().Equals(_obj.StartPoint());
        }

        //--------------------------------------------------------------------------
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public override int GetHashCode()
        {
            // Since a ^ ~b equals ~(a ^ b), a segment and its reverse hash alike. Equal segments
            // still always share a hash.
            return StartPoint().GetHashCode() ^ (~EndPoint().GetHashCode());
        }

        //--------------------------------------------------------------------------
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public override string ToString()
        {
            return string.Format(_str, StartPoint(), EndPoint());

        }
        //--------------------------------------------------------------------------
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        static LineSeg2d()
        {
            // The static constructor runs once before the type is first used, so _str is set
            // before any ToString call.
            _str = OCJMNCOPBLKPCMPFDOHJFJFPLCDKOMNBKDGK.BEEIBCCMONLOHDHGOJDAKHLPFIJHGBBNCIOG.FFOHOPFCEFIGBDCBAJLKKNMGIHLKBOFMLEFI(2980);

        }
    }
}
