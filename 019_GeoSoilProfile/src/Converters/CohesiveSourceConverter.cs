/*
 * Reduces a multi-binding to the value of its first binding, ignoring the rest, and supports
 * one-way use only.
 */
using System;
using System.Windows.Data;
using System.Globalization;

namespace GeoSoilProfile.Converters
{
    /// <summary>
    /// CohesiveSourceConverter
    /// </summary>
    public sealed class CohesiveSourceConverter : IMultiValueConverter
    {
        public object Convert(object[] values, Type targetType, object parameter, CultureInfo culture)
        {
            // An empty values array throws IndexOutOfRangeException.
            return values[0];
        }

        public object[] ConvertBack(object value, Type[] targetTypes, object parameter, System.Globalization.CultureInfo culture)
        {
            throw new System.NotSupportedException();
        }
    }
}
