/*
 * Decides whether a mouse point is close enough to a line segment to count as on it.
 * CheckThatPointIsNearLine builds the infinite line through both endpoints in LinearFunc and
 * measures the pointer's perpendicular distance to it. It then limits the hit to the segment by
 * checking, one axis at a time, how far the pointer lies past the endpoints, using the same
 * ftRadius tolerance.
 */
using System;
using System.Drawing;

namespace BraveRex.TechnicalDrawing.Math
{
    public class MouseNearLineHandler
    {
        /// <summary>
        /// Holds a line in the form A*x + B*y + C = 0.
        /// </summary>
        protected struct LinearFunc
        {
            float coefA;
            float coefB;
            float coefC;
            public void Set(float a, float b, float c)
            {
                coefA = a;
                coefB = b;
                coefC = c;
            }

            /// <summary>
            /// Derives the coefficients of the line through both points; for (0,0) and (10,0) they
            /// come out as A=0, B=10, C=0.
            /// </summary>
            public void Set(PointF p1, PointF p2)
            {
                coefA = p1.Y - p2.Y;
                coefB = p2.X - p1.X;
                coefC = p1.X * p2.Y - p2.X * p1.Y;
            }

            /// <summary>
            /// Uses |A*x+B*y+C| / sqrt(A²+B²), so with the line above, point (5,3) gives 30/10 = 3.
            /// When both endpoints coincide all three coefficients are 0, and the result is 0/0,
            /// which is NaN.
            /// </summary>
            public double CalculateDistanceToPoint(PointF point)
            {
                double f1 = System.Math.Abs(
                    coefA * point.X +
                    coefB * point.Y +
                    coefC
                );
                double f2 = System.Math.Sqrt(
                    coefA * coefA +
                    coefB * coefB
                );
                return f1 / f2;
            }
        }

        double Distance(PointF a, PointF b)
        {
            return System.Math.Sqrt(
              System.Math.Pow(b.X - a.X, 2) +
              System.Math.Pow(b.Y - a.Y, 2)
            );
        }

        public bool CheckThatPointIsNearLine(PointF linePointA, PointF linePointB, PointF mousePoint, float ftRadius)
        {
            double distanceToLine = default(double);
            bool f = default(bool);
            // Puts the smaller X first, so A is the left end for the beyond-left and beyond-right
            // values below.
            if (linePointA.X > linePointB.X) { var tmp = linePointA; linePointA = linePointB; linePointB = tmp; }

            LinearFunc l = default(LinearFunc);
            l.Set(linePointA, linePointB);
            distanceToLine = l.CalculateDistanceToPoint(mousePoint);
            f = distanceToLine < ftRadius;

            double distBeyondRight = 0;
            double distBeyondLeft = 0;
            if (mousePoint.X > linePointB.X)
            {
                distBeyondRight = mousePoint.X - linePointB.X;
            }
            if (mousePoint.X < linePointA.X)
            {
                distBeyondLeft = linePointA.X - mousePoint.X;
            }

            // Re-sorts by Y only after the X values are taken, so here A becomes the end with the
            // smaller Y.
            if (linePointA.Y > linePointB.Y) { var tmp = linePointA; linePointA = linePointB; linePointB = tmp; }

            double distBeyondBottom = 0;
            double distBeyondTop = 0;
            if (mousePoint.Y > linePointB.Y)
            {
                distBeyondBottom = mousePoint.Y - linePointB.Y;
            }
            if (mousePoint.Y < linePointA.Y)
            {
                distBeyondTop = linePointA.Y - mousePoint.Y;
            }

            // Each "beyond" value stays 0 unless the pointer lies outside the endpoints' range on
            // that axis. Only then is it how far the pointer lies past that end on that axis.
            if ((f || double.IsNaN(distanceToLine)) && distBeyondBottom < ftRadius && distBeyondTop < ftRadius &&
                distBeyondRight < ftRadius && distBeyondLeft < ftRadius)
            {
                // A NaN distance from coincident endpoints is allowed through, so the hit then
                // rests only on the per-axis checks. With (0,0)-(10,0) and radius 5, (14,0) lies 4
                // past the right end and is near, while (16,0) lies 6 past and is not.
                return true;
            }
            return false;
        }

        public MouseNearLineHandler()
        {
        }

    }

}
