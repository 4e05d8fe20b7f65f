/*
 * Maps the two element type values to the labels "Deep" and "Shallow" and back. Any other enum
 * value shows as empty text, and ConvertBack compares the value's text exactly, falling back to
 * Deep for anything unmatched.
 */
using System;
using System.Windows.Data;
using EC7.Enums;
using System.Globalization;

namespace EC7.Converters
{
    [ValueConversion(typeof (object), typeof (string))]
    public class ElementTypeConverter : IValueConverter
    {
        #region IValueConverter Members

        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            string temp;
            // The cast throws if value is null or not an ElementTypeEnum.
            switch ((ElementTypeEnum) value)
            {
                case ElementTypeEnum.Deep:
                    temp = "Deep";
                    break;
                case ElementTypeEnum.Shallow:
                    temp = "Shallow";
                    break;
                default:
                    temp = string.Empty;
                    break;
            }
            return temp;
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            // Deep is the default result; matching is case-sensitive, so "shallow" also yields
            // Deep.
            var type = ElementTypeEnum.Deep;
            if (value.ToString() == "Deep")
            {
                type = ElementTypeEnum.Deep;
            }
            else if (value.ToString() == "Shallow")
            {
                type = ElementTypeEnum.Shallow;
            }
            return type;
        }

        #endregion
    }
}
