/*
 * Adds rounding and clamping around a base units conversion: displayed values are rounded to two
 * decimals, and values coming back are held within MinimumValue and MaximumValue. The base result
 * is cast straight to double in both directions.
 */
using System;
using System.Text;
using BIMCommonUtils.Converters.Units;

namespace EC7.Converters
{
    public class RangeConverter : UnitsConverter
    {
        private double _minimumValue;
        public double MinimumValue
        {
            get { return _minimumValue; }
            set { _minimumValue = value; }
        }
        private double _maximumValue;
        public double MaximumValue
        {
            get { return _maximumValue; }
            set { _maximumValue = value; }
        }

        public override object Convert(object value, Type targetType,
                                       object parameter, System.Globalization.CultureInfo culture)
        {
            var val = (double)base.Convert(value, targetType, parameter, culture);

            return Math.Round(val, 2);
        }

        public override object ConvertBack(object value, Type targetType,
                                       object parameter, System.Globalization.CultureInfo culture)
        {
            var val = (double)base.ConvertBack(value, targetType, parameter, culture);

            // With a range of 0 to 10, 12 becomes 10 and -1 becomes 0; both bounds default to 0.
            if (val > MaximumValue)
                val = MaximumValue;
            if (val < MinimumValue)
                val = MinimumValue;

            return val;
        }
    }
}
