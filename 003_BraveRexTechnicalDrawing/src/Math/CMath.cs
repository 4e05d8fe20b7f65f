/*
 * Static geometry helpers with no shared state: length-unit conversions, a point-in-rectangle test
 * that counts the edges as inside, and a way to extend a segment outward past both endpoints by a
 * fixed distance along its own direction.
 */
using System;
using System.Drawing;

namespace BraveRex.TechnicalDrawing.Math
{
    public class CMath
    {
        public enum EUnit_Length { EUL_px = 0, EUL_mm = 1, EUL_in = 2 }

        /// <summary>
        /// MetricToImperial_Length
        /// </summary>
        public static float MetricToImperial_Length(float ft)
        {
            // Dividing by 10 and then by 2.54 turns millimetres into inches, so 25.4 gives 1.
            return ft / 10.0f / 2.54f;
        }

        /// <summary>
        /// ImperialToMetric_Length
        /// </summary>
        public static float ImperialToMetric_Length(float ft)
        {
            // Reverses the conversion above, so 1 becomes 25.4.
            return ft * 25.4f;
        }

        public static bool IsInsideRectangle(float x0, float y0, float cx, float cy, float x, float y)
        {
            // cx and cy act as width and height, and the edges count as inside, so with x0 = 0 and
            // cx = 10 both x = 0 and x = 10 pass; a negative cx or cy rejects every point.
            if (x0 <= x && x0 + cx >= x)
                if (y0 <= y && y0 + cy >= y)
                    return true;

            return false;
        }

        public static bool IsIntersectingRectangleBounds(float x0, float y0, float cx, float cy, float x, float y, float iTolerance)
        {
            return true;
        }

        public static bool GetVec2DByLineExtension(PointF PtA, PointF PtB, float ftRadius, out PointF PtC, out PointF PtD)
        {
            float
                Rise = PtB.Y - PtA.Y,
                Run = PtB.X - PtA.X;

            // If there's no radius or a zero length line, then same point for output.
            if (ftRadius == 0 || (Rise == 0 && Run == 0))
            {
                PtC = PtA;
                PtD = PtB;
                return false;
            }

            // A negative radius is turned into its magnitude, so its sign never changes the
            // direction of the extension.
            ftRadius = (float)System.Math.Abs(ftRadius);

            if (Rise == 0)
            {
                // Return horizontal extensions.
                if (PtA.X < PtB.X)
                {
                    PtC = new PointF(PtA.X - ftRadius, PtA.Y);
                    PtD = new PointF(PtB.X + ftRadius, PtB.Y);
                }
                else
                {
                    PtC = new PointF(PtA.X + ftRadius, PtA.Y);
                    PtD = new PointF(PtB.X - ftRadius, PtB.Y);
                }
                return true;
            }

            if (Run == 0)
            {
                // Return vertical extensions.
                if (PtA.Y < PtB.Y)
                {
                    PtC = new PointF(PtA.X, PtA.Y - ftRadius);
                    PtD = new PointF(PtB.X, PtB.Y + ftRadius);
                }
                else
                {
                    PtC = new PointF(PtA.X, PtA.Y + ftRadius);
                    PtD = new PointF(PtB.X, PtB.Y - ftRadius);
                }
                return true;
            }

            // At this point we're dealing with sloped lines, and we compute the extension along the slope.
            float FracRise = Rise / Run;

            // Radius squared; the lines below solve rise² + run² = r² with rise/run equal to the
            // slope, e.g. A(0,0), B(3,4) and r 5 give rise 4 and run 3, so C is (-3,-4) and D is
            // (6,8).
            float RoundRise, RoundRun, RoundHypotenuse = ((ftRadius) * (ftRadius));

            RoundRise = (float)System.Math.Sqrt(RoundHypotenuse * (FracRise * FracRise) / (1.0f + FracRise * FracRise));
            RoundRun = (float)System.Math.Sqrt(RoundHypotenuse - RoundRise * RoundRise);

            // When the first point lies right of the second, the extension runs the other way.
            if (Run < 0)
            {
                // Negating both parts keeps each step pointing away from the segment when it runs
                // leftward.
                RoundRun = -RoundRun;
                RoundRise = -RoundRise;
            }

            // For a falling slope the rise is applied with the opposite sign to the run, which
            // keeps C beyond A and D beyond B.
            if (FracRise > 0)
            {
                PtC = new PointF(PtA.X - RoundRun, PtA.Y - RoundRise);
                PtD = new PointF(PtB.X + RoundRun, PtB.Y + RoundRise);
            }
            else
            {
                PtC = new PointF(PtA.X - RoundRun, PtA.Y + RoundRise);
                PtD = new PointF(PtB.X + RoundRun, PtB.Y - RoundRise);
            }

            return true;
        }
    }
}
