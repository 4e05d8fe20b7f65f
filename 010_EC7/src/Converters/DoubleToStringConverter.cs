/*
 * Shows a double as text with two decimals and group separators in the current culture, and reads
 * such text back into a double. ConvertBack strips the current group separator and turns the
 * decimal separator into a point, so the invariant parse accepts it.
 */
using System;
using System.Windows.Data;
using System.Globalization;

namespace EC7.Converters
{
    public class DoubleToStringConverter : IValueConverter
    {
        #region IValueConverter Members

        public object Convert(object values, Type targetType, object parameter,
                              CultureInfo culture)
        {
            return string.Format("{0:N2}",(double)values);
        }

        public object ConvertBack(object value, Type targetTypes, object parameter,
                                  CultureInfo culture)
        {
            double dResult;
            string strValue;

            strValue = ((string)value).Replace(
                System.Globalization.
                CultureInfo.CurrentCulture.NumberFormat.NumberGroupSeparator, "").Replace(
                System.Globalization.
                CultureInfo.CurrentCulture.NumberFormat.NumberDecimalSeparator, ".");

            // On text that cannot be parsed, dResult is left at 0 and 0 is returned.
            double.TryParse(strValue, System.Globalization.NumberStyles.Number,CultureInfo.InvariantCulture,out dResult);

            return dResult;
        }
        #endregion
    }
}
