/*
 * Multi-binding converter that multiplies the first bound double by the second, e.g. 200 and 0.5
 * give 100.0; it works one way only.
 */
namespace BraveRex.Controls
{
    using System;
    using System.Windows.Data;
    using System.Globalization;
    using System.Runtime.CompilerServices;

    public class ScaleConverter : IMultiValueConverter
    {
        #region Methods

        [MethodImpl(MethodImplOptions.NoInlining)]
        public object Convert(
			object[] values, 
			Type targetType, 
			object parameter, 
			CultureInfo culture)
        {
			// Both leading values must be boxed doubles, so an int or an unset binding value
			// throws ArgumentException; values beyond the second are ignored.
			if (values.Length < 2) throw new ArgumentException();
			if (!(values[0] is double)) throw new ArgumentException();
			if (!(values[1] is double)) throw new ArgumentException();
			
			double value, scale;
			value = System.Convert.ToDouble(values[0]);
			scale = System.Convert.ToDouble(values[1]);

            return value * scale;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public object[] ConvertBack(
			object value, 
			Type[] targetTypes, 
			object parameter, 
			CultureInfo culture)
        {
            throw new NotSupportedException();
        }

        #endregion Methods
    }
}
