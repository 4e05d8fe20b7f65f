/*
 * Returns the incoming value unchanged in both directions. A binding gets a converter that leaves
 * its value and type as they are.
 */
using System;
using System.Windows.Data;
using System.Globalization;

namespace GeoSoilProfile.Converters
{
    /// <summary>
    /// CustomConverter
    /// </summary>
    public sealed class CustomConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            return value;
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            return value;
        }
    }
}
