using System;
using System.Globalization;

namespace BIMCommonUtils
{
    public static class Constants
    {
        /// <summary>
        /// Absolute tolerance of double comparisons.
        /// </summary>
        public const double DoublePrecissionDeltaInDoubleComparsion = 1e-6;
    }

    /// <summary>
    /// Double comparisons with tolerance and parsing of entered values. Eq/Gt compare with the
    /// absolute tolerance; the Complex* forms scale it with the size of the values, so large
    /// values (forces in N) compare by their relative difference.
    /// </summary>
    public static class ValueConversionUtils
    {
        private static double Tolerance(double a, double b)
        {
            return Constants.DoublePrecissionDeltaInDoubleComparsion * Math.Max(1d, Math.Max(Math.Abs(a), Math.Abs(b)));
        }

        public static bool Eq(this double a, double b)
        {
            return Math.Abs(a - b) < Constants.DoublePrecissionDeltaInDoubleComparsion;
        }

        public static bool Gt(this double a, double b)
        {
            return a - b >= Constants.DoublePrecissionDeltaInDoubleComparsion;
        }

        public static bool ComplexEq(this double a, double b)
        {
            return Math.Abs(a - b) <= Tolerance(a, b);
        }

        public static bool ComplexLt(this double a, double b)
        {
            return b - a > Tolerance(a, b);
        }

        public static bool ComplexGt(this double a, double b)
        {
            return a - b > Tolerance(a, b);
        }

        /// <summary>
        /// True when min &lt;= value &lt;= max, a bound met within the tolerance included.
        /// </summary>
        public static bool IsInRange(double value, double max, double min)
        {
            return !ComplexLt(value, min) && !ComplexGt(value, max);
        }

        /// <summary>
        /// The number held by value: a number as it is, text parsed in the given culture.
        /// Throws FormatException for text that is no number.
        /// </summary>
        public static double ParseValue(object value, CultureInfo cultureInfo)
        {
            var text = value as string;
            if (text == null)
                return Convert.ToDouble(value, cultureInfo ?? CultureInfo.CurrentCulture);
            return double.Parse(text.Trim(), NumberStyles.Float | NumberStyles.AllowThousands, cultureInfo ?? CultureInfo.CurrentCulture);
        }
    }
}
