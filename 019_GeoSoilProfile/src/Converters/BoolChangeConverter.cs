/*
 * Inverts a boolean in both directions for WPF bindings, so true shows as false and an edited
 * false writes back true.
 */
using System;
using System.Globalization;
using System.Windows.Data;

namespace GeoSoilProfile.Converters
{
    /// <summary>
    /// BoolChangeConverter
    /// </summary>
    public class BoolChangeConverter : IValueConverter
    {

        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            // The unchecked cast means a null or non-bool value throws instead of converting.
            return !(bool)value;
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            return !(bool)value;
        }
    }
}
