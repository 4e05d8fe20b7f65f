using BraveRex.Converters;

namespace EC7
{
    /// <summary>
    /// Unit and safety helpers the calculation and the models call on doubles: the SI prefixes of
    /// BraveRex.Converters.Units as extension methods, and ToSafeDouble, which turns a NaN or
    /// infinite intermediate result into 0 so it does not spread through a check.
    /// </summary>
    public static class DoubleExtensions
    {
        public static double ValueToMilli(this double value) => Units.ValueToMilli(value);

        public static double ValueToKilo(this double value) => Units.ValueToKilo(value);

        public static double ToSafeDouble(this double value) => double.IsNaN(value) || double.IsInfinity(value) ? 0d : value;
    }
}
