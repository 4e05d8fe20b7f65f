/*
 * Passes a bool through or inverts it, chosen by a "True"/"False" converter parameter, with the
 * same rule applied in both directions.
 */
using System;
using System.Globalization;
using System.Windows.Data;

namespace GeoSoilProfile.Converters
{
    /// <summary>
    /// BooleanConverter
    /// </summary>
    public class BooleanConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            // The parameter must parse as a boolean, case-insensitively; a null or other text
            // throws here, even when value is null.
            bool isBreak = bool.Parse(parameter.ToString());
            if (value == null)
            {
                return false;
            }
            else
            {
                // Equality test: a parameter of True returns value unchanged, while False turns
                // true into false and false into true.
                return !((bool)value ^ isBreak);
            }
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            bool isBreak = bool.Parse(parameter.ToString());
            return !((bool)value ^ isBreak);
        }
    }
}
