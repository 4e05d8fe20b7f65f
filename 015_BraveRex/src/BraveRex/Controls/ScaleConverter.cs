using System;
using System.Windows.Data;
using System.Globalization;

namespace BraveRex.Controls
{
	/// <summary>
	/// Converts value multiplying by scale where <c>values[0]</c> is
	/// <see cref="System.Double"/> value
	/// and <c>values[1]</c> is scale factor.
	/// </summary>
	public class ScaleConverter : IMultiValueConverter
	{
		/// <see cref="System.Windows.Data.IMultiValueConverter.Convert"/>
		public object Convert(object[] values, Type targetType, object parameter, CultureInfo culture)
		{
			// Both the value and the scale are required; extra entries beyond the first two are
			// ignored.
			if(values.Length<2) throw new ArgumentException();

			// Each entry must be a boxed double; an int or string fails this test and throws.
			// Example: 2.0 and 1.5 give 3.0.
			if(values[0] is double && values[1] is double)
			{
				double val=System.Convert.ToDouble(values[0]);
				double scale=System.Convert.ToDouble(values[1]);

				return val*scale;
			}

			throw new ArgumentException();
		}

		/// <see cref="System.Windows.Data.IMultiValueConverter.ConvertBack"/>
		public object[] ConvertBack(object value, Type[] targetTypes, object parameter, CultureInfo culture)
		{
			throw new NotSupportedException();
		}
	}
}
