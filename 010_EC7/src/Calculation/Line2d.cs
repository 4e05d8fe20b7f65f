/*
 * Models a 2D line stored as the coefficients of Ax + By + C = 0. Constructors check for a usable
 * line, then delegate to Set overloads that work out A, B and C from coefficients, points,
 * normals, other lines or an angle. Query methods read the same three coefficients. These include
 * intersection, parallel and perpendicular tests, distance and point-side checks. The
 * tolerance-taking overloads treat coefficients whose magnitude is at most tol as zero.
 */
using System;
using System.Collections;
using System.Linq;

namespace EC7.Calculation
{
    /// <summary>
    /// Represents a line in parametric equation form.
    /// </summary>
    public class Line2d
    {
        //
        // FIELDS
        // ..............................................................
        // Ax + By + C = 0
        //
        private double A_;
        private double B_;
        private double C_;

        //
        // PROPERTIES
        // ..............................................................
        //
        public double A
        {
            get { return A_; }
            set { A_ = value; }
        }
        public double B
        {
            get { return B_; }
            set { B_ = value; }
        }
        public double C
        {
            get { return C_; }
            set { C_ = value; }
        }

        //
        // METHODS
        // ..............................................................
        //
        // RETURNS
        public double GetX()
        {
            // X-intercept, found by setting y = 0; for a horizontal line (A = 0) double division
            // gives an infinity or NaN rather than throwing.
            return -C / A;
        }
        public double GetY()
        {
            // Y-intercept, found by setting x = 0; for a vertical line (B = 0) the result is an
            // infinity or NaN.
            return -C / B;
        }
        public double x(double y)
        {
            return (-B / A) * y - (C / A);
        }
        public double y(double x)
        {
            return (-A / B) * x - (C / B);
        }
        public double Slope
        {
            get { return -A/B; }
        }
        public double Shift
        {
            get { return -C / B; }
        }
        public static Line2d OY
        {
            get { return new Line2d(1,0,0); }
        }
        public static Line2d OX
        {
            get { return new Line2d(0, 1, 0); }
        }
        public Line2d(double a, double b, double c)
        {
            // A and B both zero leave no line at all, since the equation reduces to C = 0.
            if ((a == 0) && (b == 0))
                throw new ApplicationException("Wrong form of line");
            Set(a,b,c);
        }
        public Line2d(Point2d p, Vector2d n) // goes through p perpendicular to n
        {
            Set(p,n);
        }
        public Line2d(Line2d l)
        {
            Set(l);
        }
        public Line2d(Point2d p, Line2d l)
        {
            Set(p, l);
        }
        public Line2d(Point2d p, Line2d l, double tol)
        {
            if ((l.A == 0) && (l.B == 0))
                throw new ApplicationException("Wrong form of line");
            Set(p, l, tol);
        }
        public Line2d(Line2d l, Point2d p)
        {
            if ((l.A == 0) &&(l.B == 0))
                throw new ApplicationException("Wrong form of line");
            Set(l, p);
        }
        public Line2d(Point2d p1, Point2d p2)
        {
            Set(p1,p2); // goes through p1 and p2
        }
        /// <summary>
        /// This constructor creates a line through p1 at the given angle to x axis
        /// </summary>
        /// <param name="p1"></param>
        /// <param name="angleToX"></param>
        public Line2d(Point2d p1, double angleToX)
        {
            Set(p1, angleToX);
        }
        /// <summary>
        /// Sets line from parametric equation
        /// </summary>
        public void Set(double a, double b, double c)
        {
            A = a;
            B = b;
            C = c;
        }
        public void Set(Point2d p, Vector2d n) // goes through p perpendicular to n
        {
            // n is the normal, so its components become A and B; C is then chosen so that p
            // satisfies the equation.
            A = n.X;
            B = n.Y;
            C = -A * p.X - B * p.Y;
        }
        public void Set(Line2d l)
        {
            A=l.A;
            B=l.B;
            C=l.C;
        }
        /// <summary>
        /// Sets lines going through p perpendicular to l
        /// </summary>
        public void Set(Point2d p, Line2d l)
        {
            Set(p, l, 0);
        }
        public void Set(Point2d p, Line2d l, double tol)
        {
            // The new normal must be perpendicular to l's normal (l.A, l.B), so (1, -l.A/l.B) is
            // used. Near-zero components are handled on their own to avoid dividing by l.B: a
            // horizontal l gives a vertical result and a vertical l gives a horizontal one.
            if (Math.Abs(l.A) <= tol)
            {
                B = 0;
                A = 1;
            }
            else if (Math.Abs(l.B) <= tol)
            {
                A = 0;
                B = 1;
            }
            else
            {
                B = -l.A / l.B;
                A = 1;
            }
            // Makes p satisfy the equation, whichever branch picked A and B.
            C = -A * p.X - B * p.Y;
        }
        public void Set(Line2d l, Point2d p)
        {
            A = l.A;
            B = l.B;
            C = -A * p.X - B * p.Y;
        }
        public void Set(Point2d p1, Point2d p2)
        {
                // Two-point form: p1=(0,0), p2=(1,1) gives A=-1, B=1, C=0, that is y = x. Equal
                // points give A = B = 0, which IsValid reports as false.
                A = p1.Y - p2.Y;
                B = p2.X - p1.X;
                C = p1.X * p2.Y - p2.X * p1.Y;
        }
        public void Set(Point2d p1, double angleToX)
        {
            // A second point one unit away in direction angleToX (radians) is built, and then the
            // two-point form is reused.
            Point2d p2 = new Point2d(p1.X + Math.Cos(angleToX), p1.Y + Math.Sin(angleToX));
            Line2d l = new Line2d(p1, p2);
            A = l.A;
            B = l.B;
            C = l.C;
        }
        //
        public bool IsValid()
        {
            return IsValid(0);
        }
        public bool IsValid(double tol)
        {
            // A line is usable when at least one of A or B is larger than tol in magnitude.
            return ((Math.Abs(A) > tol)||(Math.Abs(B) > tol));
        }
        public bool IsParallelTo(Line2d l)
        {
            return IsParallelTo(l, 0);
        }
        public bool IsParallelTo(Line2d l, double tol)
        {
            if (!IsValid(tol))
                return false;
            if (!l.IsValid(tol))
                return false;
            // Two lines with near-zero B are both vertical, so they count as parallel. Otherwise
            // the slopes -A/B are compared within tol.
            if (Math.Abs(B) <= tol)
            {
                if (Math.Abs(l.B) <= tol)
                    return true;
            }
            return (Math.Abs(Slope - l.Slope) <= tol);
        }
        // Returns null when lines are not valid or parallel
        public Point2d LineIntersect(Line2d l)
        {
            return LineIntersect(l, 0);
        }
        public Point2d LineIntersect(Line2d l, double tol)
        {
            if (!IsValid(tol))
                return null;
            if (!l.IsValid(tol))
                return null;
            if (IsParallelTo(l, tol))
                return null;
            // Solves the two equations by Cramer's rule. For x - y = 0 and x + y - 2 = 0, divisor
            // = 2, giving x = 1 and y = 1. The parallel check above keeps the divisor away from
            // zero.
            double divisor = A * l.B - B * l.A;
            double x = -(C * l.B - B * l.C) / divisor;
            double y = -(A * l.C - C * l.A) / divisor;

            return new Point2d(x, y);
        }
        public Point2d NearestPointTo(Point2d p)
        {
            return NearestPointTo(p, 0);
        }
        public Point2d NearestPointTo(Point2d p, double tol)
        {
            if (!IsValid(tol))
                return null;
            // Builds the perpendicular through p and intersects it with this line. The foot of
            // that perpendicular is the closest point.
            Line2d l = new Line2d(p, this, tol);
            return LineIntersect(l);
        }
        
        public double AngleToX()
        {
            // Atan of the slope gives an angle in (-pi/2, pi/2). A vertical line makes the
            // division by B infinite, which yields ±pi/2.
            return (Math.Atan(-A / B));
        }
        public double AngleToY()
        {
            return (Math.Atan(-B / A));
        }
        public double AngleTo(Line2d l)
        {
            // The difference of the two x-axis angles is returned as is, with no wrap into a fixed
            // range.
            return (AngleToX() - l.AngleToX());
        }
        public bool IsPerpendicularTo(Line2d l)
        {
            // The normals must be nearly orthogonal, with a fixed 0.001 tolerance on their dot
            // product. The second test holds only when both products A*l.A and B*l.B are exactly
            // zero.
            return ((Math.Abs(A*l.A+B*l.B) <0.001) || (Math.Abs(A*l.A)+Math.Abs(B*l.B)==0));
        }
        public double Function(Point2d p)
        {
            // Signed value of the line equation at p. It is zero on the line, and its sign tells
            // the side.
            return A * p.X + B * p.Y + C;
        }
        public double DistanceToPoint(Point2d p)
        {
            // Point-to-line distance |Ax+By+C| / sqrt(A^2+B^2), which does not depend on how the
            // coefficients are scaled.
            return Math.Abs((A * p.X + B * p.Y + C))/Math.Sqrt(A*A + B*B);
        }
        public bool IsPointUnderLine(Point2d p)
        {
            return (Function(p) < 0);
        }
        public bool IsPointOn(Point2d p)
        {
            // Exact floating-point comparison with no tolerance.
            return (Function(p) == 0);
        }
        public void Rotate(Point2d p, double angle)
        {
            double a;
            // Rotates the normal (A, B) by angle, then moves C so the rotated line passes through
            // p. The old A must be kept in a before B is overwritten.
            a = Math.Cos(angle) * A - Math.Sin(angle) * B;
            B = Math.Sin(angle) * A + Math.Cos(angle) * B;

            A = a;
            C = -A * p.X - B * p.Y;
        }
        public void SetAngleToX(Point2d p, double angle)
        {
            Vector2d v = Vector2d.OY;
            v.Rotate(angle);
            A = v.X;
            B = v.Y;
            // The normal comes from the rotated OY vector, and C makes the line pass through p.
            C = -A * p.X - B * p.Y;
        }
        public void MoveTo(Point2d p)
        {
            // Keeps the direction and shifts the line parallel to itself so that it passes through
            // p.
            C = -A * p.X - B * p.Y;
        }
        public Point2d RemotePointOf(ArrayList arrListOfPoints)
        {
            // find maximum distance
            int minIndex = 0;
            // Keeps the largest distance seen so far. A point replaces the current pick only if it
            // is strictly farther, so ties keep the earliest index. If every distance is zero, the
            // first point is returned. An empty list makes the indexer below throw.
            double minValue = 0;
            double value;
            for (int i = 0; i < arrListOfPoints.Count; i++)
            {
                value = DistanceToPoint((Point2d)arrListOfPoints[i]);
                if (value > minValue)
                {
                    minValue = value;
                    minIndex = i;
                }
            }
            return (Point2d)arrListOfPoints[minIndex];
        }
        public override string ToString()
        {
            return String.Format("Line2d {0}, {1}, {2}", A, B, C);
        }
    }
}
