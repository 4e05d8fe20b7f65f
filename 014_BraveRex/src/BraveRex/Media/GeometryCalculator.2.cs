/*
 * Computes eight points for a line from start to end that jogs sideways in its middle. A
 * perpendicular offset, rotated from the scaled direction, shifts the two inner points to opposite
 * sides.
 */
using System.Windows;
using System.Windows.Media;
using BraveRex.Extensions;

namespace BraveRex.Media {
    public static class GeometryCalculator {
        public static Point[] CalculateDiscontinuityLine(Point start, Point end, double height) {
            Point[] points = new Point[8];
            Vector v = end - start;
            Vector u = v.Normalise();
            Vector n = u * height;
            Vector o = n / 2;
            // Rotating by -90 degrees turns n into a perpendicular of the same length.
            Vector h = rotation.Transform(n).Round(Constants.RoundFactor);
            // For example, start (0,0), end (10,0) and height 2 give o=(1,0), m=(7,0), sm=(3.5,0)
            // and em=(6.5,0).
            Vector m = v - (o * 3);
            Point sm = start + m / 2;
            Point si = sm + o + h;
            Point em = end - m / 2;
            Point ei = em - o - h;
            points[0] = start;
            points[1] = start - n;
            points[2] = sm;
            points[3] = si;
            points[4] = ei;
            points[5] = em;
            points[6] = end + n;
            points[7] = end;
            return points;
        }

        static GeometryCalculator() {
            rotation = new RotateTransform(-90.0);
        }

        private static readonly RotateTransform rotation;
    }
}
