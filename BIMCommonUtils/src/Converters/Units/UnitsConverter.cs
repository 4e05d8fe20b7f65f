using System;
using System.Globalization;
using System.Windows.Data;
using System.Xml.Linq;

namespace BIMCommonUtils.Converters.Units
{
    /// <summary>
    /// Binds an SI value to its display in a unit: the converter parameter is the unit (an XElement
    /// from UnitsHelper) or a group name, whose metric default unit is then used. Both directions
    /// give a double (EC7's RangeConverter rounds and clamps on top of it).
    /// </summary>
    public class UnitsConverter : IValueConverter
    {
        private static XElement UnitOf(object parameter)
        {
            var unit = parameter as XElement;
            if (unit == null && parameter != null)
                unit = UnitsHelper.GetDefaultUnit((GroupsEnum)Enum.Parse(typeof(GroupsEnum), parameter.ToString()), false);
            return unit;
        }

        public virtual object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            return UnitsHelper.GetDisplay(System.Convert.ToDouble(value, culture), UnitOf(parameter));
        }

        public virtual object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            // Text left empty or that does not parse gives NaN, as the program's other converters answer.
            double number;
            try { number = System.Convert.ToDouble(value, culture); }
            catch (FormatException) { number = double.NaN; }
            return UnitsHelper.GetValue(number, UnitOf(parameter));
        }
    }
}
