/*
 * Combines several bound values into one by picking the largest number among them, for a
 * multi-binding target; converting back is not supported.
 */
using System;
using System.Linq;
using System.Windows;
using System.Windows.Data;
using System.Globalization;

namespace EC7.Converters
{
    public class MScaleGeoConverter : IMultiValueConverter
    {
        #region IMultiValueConverter Members

        public object Convert(object[] values,
                              Type targetType,
                              object parameter,
                              System.Globalization.CultureInfo culture)
        {
            // Values are compared as numbers and the largest bound value is returned; while any value
            // is still unset the result is unset.
            if (values.Any(v => v == DependencyProperty.UnsetValue))
                return DependencyProperty.UnsetValue;
            return values.Where(v => v != null)
                         .OrderByDescending(v => System.Convert.ToDouble(v, culture))
                         .FirstOrDefault();
        }

        public object[] ConvertBack(object value,
                                                Type[] targetTypes,
                                                object parameter,
                                                System.Globalization.CultureInfo culture)
        {
            throw new NotSupportedException();
        }

        #endregion
    }
}
