/*
 * Toggles between two mode labels for WPF bindings: Convert returns whichever label the incoming
 * string is not, and ConvertBack picks a label from a boolean.
 */
using System;
using System.Globalization;
using System.Windows.Data;
using System.Windows.Controls;
using System.Windows;

namespace GeoSoilProfile.Converters
{
    /// <summary>
    /// BoolToMethodConverter
    /// </summary>
    public class BoolToMethodConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            // Null or any other string yields the first label, and a non-string value throws on
            // the cast.
            if ((string)value == "绘图模式")
            {
                return "调整模式";
            }
            else
            {
                return "绘图模式";
            }
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            // True gives the first label and false gives the second.
            if ((bool)value)
            {
                return "绘图模式";
            }

            return "调整模式";
        }
    }
}
