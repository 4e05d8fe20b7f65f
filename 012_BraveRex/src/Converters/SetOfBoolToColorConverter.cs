/*
 * Picks a background brush from a multi-binding of five flags and three doubles: half-transparent
 * red if any flag is set or the value lies outside its bounds, otherwise a fully transparent
 * brush. Malformed input of any kind yields the transparent brush rather than an error.
 */
using System;
using System.Globalization;
using System.Windows.Data;
using System.Windows.Media;
using res = BraveRex.Properties.Resources;

namespace BraveRex.Converters
{
  /// <summary>
  /// Converts set of values to the corresponding <see cref="SolidColorBrush"/> value.
  /// </summary>
  public class SetOfBoolToColorConverter : IMultiValueConverter
  {
    static Color WarningColor;

    static Color SafeColor;

    /// <summary>
    /// Both colours are red with green and blue left at zero; SafeColor's alpha of 0 makes it
    /// invisible, while WarningColor's 127 gives about half opacity.
    /// </summary>
    static SetOfBoolToColorConverter()
    {
      SafeColor = new Color();

      SafeColor.A = 0;
      SafeColor.R = 255;

      WarningColor = new Color();

      WarningColor.A = 127;
      WarningColor.R = 255;
    }

    #region IMultiValueConverter members
    public object Convert(object[] values, Type targetType, object parameter, CultureInfo culture)
    {
      object result;
      double alarmEmergLevel;
      int i = 0;

      if (targetType != typeof(System.Windows.Media.Brush))
      {
        return null;
      }

      // Fewer than eight values means no colouring, so the index checks below never run past the
      // end.
      if ((values == null) || (values.Length < 8))
      {
        return new SolidColorBrush(SafeColor);
      }

      // Types must match exactly once unboxed, so an int in a double slot makes the whole set
      // count as safe.
      if ((!(values[0] is bool)) ||
          (!(values[1] is bool)) ||
          (!(values[2] is bool)) ||
          (!(values[3] is bool)) ||
          (!(values[4] is bool)) ||
          (!(values[5] is double)) ||
          (!(values[6] is double)) ||
          (!(values[7] is double))
         )
      {
        return new SolidColorBrush(SafeColor);
      }

      for (i = 0; i <= 4; i++)
      {
        if (!((bool)values[i]))
        {
          continue;
        }

        return new SolidColorBrush(WarningColor);
      }

      if (values.Length > 7)
      {
        alarmEmergLevel = (double)values[7];
      }
      else
      {
        alarmEmergLevel = Double.PositiveInfinity;
      }

      // The range is inclusive: with value 50, lower 10 and upper 40 the brush warns, while 40
      // itself stays safe.
      if (((double)values[5] < (double)values[6]) || ((double)values[5] > alarmEmergLevel))
      {
        result = new SolidColorBrush(WarningColor);
      }
      else
      {
        result = new SolidColorBrush(SafeColor);
      }

      return result;
    }

    public object[] ConvertBack(object value, Type[] targetTypes, object parameter, CultureInfo culture)
    {
      throw new NotSupportedException(res.NotSupported);
    }
    #endregion
  }
}
