using System;
using System.Runtime.CompilerServices;

namespace EC7.Calculation
{
    /// <summary>
    /// Интерполяция
    /// </summary>
    public class Interpolation
    {
        /// <summary>
        /// Интерполяция по Лагранжу
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static Double Lagrange2(Point2d a0, Point2d a1, Point2d a2, double x)
        {
            Double m0, m1, m2;
            // The three X values must be distinct, or the denominators become zero; each mi is 1
            // at its own node and 0 at the other two.
            m0 = ((x - a1.X) * (x - a2.X)) / (a0.X - a1.X) / (a0.X - a2.X);
            m1 = (x - a0.X) * (x - a2.X) / (a1.X - a0.X) / (a1.X - a2.X);
            m2 = (x - a0.X) * (x - a1.X) / (a2.X - a0.X) / (a2.X - a1.X);
            return m0 * a0.Y + m1 * a1.Y + m2 * a2.Y;
        }

        /// <summary>
        /// Линейная интерполяция
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static Double Line(Point2d a0, Point2d a1, double x)
        {
            Double m0, m1;
            // The X values must differ; at x = a0.X the weights are m0 = 1 and m1 = 0.
            m0 = (x - a1.X) / (a0.X - a1.X);
            m1 = (x - a0.X) / (a1.X - a0.X);
            return m0 * a0.Y + m1 * a1.Y;
        }

        /// <summary>
        /// Натуральный логарифм от числа.
        /// Использует Math.Log(x)
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        static public Double Ln(double x)
        {
            return Math.Log(x);
        }

        /// <summary>
        /// Криволинейная интерполяция.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static Double Curve(Point2d a0, Point2d a1, Point2d a2, double x)
        {
            // Fits y - a0.Y = m·(x - a0.X)^n, using a1 and a2 to find n. The Y ratio and the X
            // offsets must be positive for the logarithms to be defined.
            double n = Ln((a1.Y - a0.Y) / (a2.Y - a0.Y)) / Ln((a1.X - a0.X) / (a2.X - a0.X));
            // m is computed from a1.Y - a0.Y, so the curve passes through a1.
            double m = (a1.Y - a0.Y) / Math.Pow((a1.X - a0.X), n);
            return m * Math.Pow((x - a0.X), n) + a0.Y;
        }

        /// <summary>
        /// Метод находящий определитель матрицы
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static Double Determinant(Double[,] a)
        {
            //Метод возвращающий определитель матрицы 3х3 a[ 1..3, 1..3 ]
            return a[1, 1] * a[2, 2] * a[3, 3] + a[1, 2] * a[2, 3] * a[3, 1] + a[1, 3] * a[2, 1] * a[3, 2]
                   - a[1, 3] * a[2, 2] * a[3, 1] - a[1, 1] * a[2, 3] * a[3, 2] - a[1, 2] * a[2, 1] * a[3, 3];
        }
    }
}
