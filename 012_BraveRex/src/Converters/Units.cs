using System;
using System.Reflection;

namespace BraveRex.Converters
{
    /// <summary>
    /// Unit conversions of the framework: SI prefixes between the stored (base SI) values and their
    /// shown multiples, and imperial units into SI.
    /// </summary>
    public static class Units
    {
        public static double ValueToMega(double value) => value / 1e6;
        public static double ValueToKilo(double value) => value / 1e3;
        public static double ValueToDeci(double value) => value * 1e1;
        public static double ValueToCenti(double value) => value * 1e2;
        public static double ValueToMilli(double value) => value * 1e3;
        public static double KiloToValue(double value) => value * 1e3;
        public static double CentiToValue(double value) => value / 1e2;
        public static double MilliToValue(double value) => value / 1e3;

        public static double InchToMeter(double value) => value * 0.0254;
        public static double FootToMeter(double value) => value * 0.3048;
        public static double PoundToKilogramm(double value) => value * 0.45359237;
        /// <summary>ksi to Pa: 1 kip = 4448.2216152605 N over 1 in² = 0.00064516 m².</summary>
        public static double KipOnSquareInchToPascal(double value) => value * (4448.2216152605 / 0.00064516);
        /// <summary>kip/in³ to N/m³: 1 in³ = 1.6387064e-5 m³.</summary>
        public static double KipOnCubicInchToNewtonOnCubicMeter(double value) => value * (4448.2216152605 / 1.6387064e-5);

        /// <summary>
        /// Applies the conversion that <paramref name="conversion"/> names (one of the methods above,
        /// e.g. "ValueToKilo") to <paramref name="value"/>; a number is taken as a plain factor.
        /// An empty or unknown name gives NaN.
        /// </summary>
        public static double Convert(string conversion, double value)
        {
            if (string.IsNullOrEmpty(conversion))
                return double.NaN;
            double factor;
            if (double.TryParse(conversion, System.Globalization.NumberStyles.Float, System.Globalization.CultureInfo.InvariantCulture, out factor))
                return value * factor;
            MethodInfo method = typeof(Units).GetMethod(conversion.Trim(), BindingFlags.Public | BindingFlags.Static, null, new[] { typeof(double) }, null);
            return method == null ? double.NaN : (double)method.Invoke(null, new object[] { value });
        }
    }
}
