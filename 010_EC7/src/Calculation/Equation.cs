using System;

namespace EC7.Calculation
{
    /// <summary>
    /// Real roots of the quadratic a·x² + b·x + c = 0 (a ≠ 0); NaN when the discriminant is negative.
    /// </summary>
    public static class Equation
    {
        public static double QuadraticMinRoot(double a, double b, double c)
        {
            return Math.Min(Root(a, b, c, -1), Root(a, b, c, 1));
        }

        public static double QuadraticMaxRoot(double a, double b, double c)
        {
            return Math.Max(Root(a, b, c, -1), Root(a, b, c, 1));
        }

        private static double Root(double a, double b, double c, int sign)
        {
            return (-b + sign * Math.Sqrt(b * b - 4 * a * c)) / (2 * a);
        }
    }
}
