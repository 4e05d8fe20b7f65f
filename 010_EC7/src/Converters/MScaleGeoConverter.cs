using System;
using System.Linq;
using System.Windows;
using System.Windows.Data;
using System.Globalization;

namespace EC7.Converters
{
    /// <summary>
    /// Multi-value converter whose result is the largest of the bound values; it only converts
    /// toward the target.
    /// </summary>
    public class MScaleGeoConverter : IMultiValueConverter
    {
        #region IMultiValueConverter Members

        public object Convert(object[] values,
                              Type targetType,
                              object parameter,
                              System.Globalization.CultureInfo culture)
        {
            // Max uses default comparison, so all bound values must be mutually comparable, and an
            // empty array throws.
            return values.Max();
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
