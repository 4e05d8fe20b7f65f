/*
 * Passes the bound value through unchanged in both directions, so a binding that needs a converter
 * gets one that never alters the value or its type.
 */
using System;
using System.Windows.Data;

namespace EC7.Converters
{
    [ValueConversion(typeof(Object), typeof(Object))]
    public class DummyConverter : IValueConverter
    {
        #region IValueConverter Members


        public object Convert(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            return value;
        }

        public object ConvertBack(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            return value;
        }

        #endregion
    }
}
