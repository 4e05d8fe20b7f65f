using System;
using System.Windows.Data;
using System.Windows;

namespace BraveRex.Converters
{
	public class InRangeToColorConverter : IMultiValueConverter
	{
		/// <summary>
		/// values[0] is the measured value, values[1] the lower limit and values[2] the optional
		/// upper limit. Any values past the third are ignored.
		/// </summary>
		public object Convert(object[] values, Type targetType, object parameter, System.Globalization.CultureInfo culture)
		{
			double? max = null;

			// If we're not providing converted values just output black
			if (targetType != typeof(System.Windows.Media.Brush)) return System.Windows.Media.Brushes.Black;

			// If we don't have enough values just return Black
			if (values == null || values.Length < 2) return System.Windows.Media.Brushes.Black;
			
			// Make sure we're working with doubles
			if (!(values[0] is double) || !(values[1] is double) || (values.Length > 2 && !(values[2] is double))) return System.Windows.Media.Brushes.Black;

			// If we have a max just use it otherwise we set to max infinity
			max = (values.Length > 2) ? (double)values[2] : double.PositiveInfinity;

			// Limits are inclusive, so a value equal to either limit stays black. Any NaN operand
			// makes both comparisons false and gives black.
			if (((double)values[0]) < (double)values[1] || (max.HasValue && ((double)values[0] > max)))
				{
					return System.Windows.Media.Brushes.Red;
				}
	
			else
            {
				return System.Windows.Media.Brushes.Black;
			}
		}

		/// <summary>
		/// Display-only converter; it never writes back to the source.
		/// </summary>
		public object[] ConvertBack(object value, Type[] targetTypes, object parameter, System.Globalization.CultureInfo culture)
		{
			//ConvertBack is not supported
			throw new NotSupportedException(BraveRex.Properties.Resources.NotSupported);
		}
	}
}
