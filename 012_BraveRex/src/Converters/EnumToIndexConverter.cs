/*
 * Maps an enum value to its position in the array from Enum.GetValues, which is sorted by
 * underlying value, for Int32 binding targets, and maps a position back to the enum value.
 */
using System;
using System.Windows.Data;
using BraveRex.Properties;
using System.Globalization;

namespace BraveRex.Converters
{
    /// <summary>
    /// Converts the value of an enum into it's index in the enum.
    /// </summary>
    public class EnumToIndexConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            object result = null;
            Int32 index = 0;

            // The check is on the type name alone, and a mismatch throws before the value is
            // examined.
            if (targetType.Name != "Int32")
                throw new InvalidCastException(Resources.EnumToIndexTargetMustBeInt32);

            // Null, non-enum and undefined values (such as an undeclared flag combination) all
            // yield 0, the same as the first member.
            if (value == null)
                result = 0;
            else
            {
                Enum item = value as Enum;
                if (item != null)
                {
                    Type enumType = item.GetType();

                    if (Enum.IsDefined(enumType, item))
                    {
                        Array enums = Enum.GetValues(enumType);

                        // For enum {A=0, B=5, C=9}, B gives index 1.
                        index = Array.IndexOf(enums, item);

                        result = index;
                    }
                    else
                        result = 0;
                }
                else
                    result = 0;
            }

            return result;
        }

        public object ConvertBack(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            object result = null;

            // A non-enum target type or a value that is not a boxed Int32 leaves the result null.
            if (targetType.IsSubclassOf(typeof(Enum)))
            {
                if (value != null && value.GetType() == typeof(Int32))
                {
                    var index = (Int32)value;
                    var enums = Enum.GetValues(targetType);
                    if (enums.Length != 0)
                    {
                        // With three members, 7 clamps to 2 and -4 clamps to 0.
                        if (index < 0)
                            index = 0;
                        else if (index >= enums.Length)
                            index = enums.Length - 1;

                        var item = enums.GetValue(index) as Enum;

                        result = item;
                    }
                }
            }

            return result;
        }
    }
}
