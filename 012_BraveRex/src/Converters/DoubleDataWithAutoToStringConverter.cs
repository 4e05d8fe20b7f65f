/*
 * Turns a DataCell into display text and back, using the word "auto" for cells flagged IsAuto and
 * a number otherwise; number parsing comes from the inherited StringToDouble.
 */
using System;
using System.Globalization;
using System.Windows.Data;
using BraveRex.Data;
using System.Windows;

namespace BraveRex.Converters
{
  /// <summary>
  /// Converts DataCell values to their string representations.
  /// </summary>
  public class DoubleDataWithAutoToStringConverter : DoubleDataToStringConverter, IValueConverter
  {
    #region IValueConverter memebrs
    /// <summary>
    /// Returns null unless text is requested and the value is a DataCell; a non-auto cell's Value
    /// is cast to double and formatted with the thread's current culture, not the culture argument.
    /// </summary>
    public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
    {
      DataCell cell;
      object result;
      double d;
      if (targetType != typeof(System.String))
      {
        return null;
      }

      cell = value as DataCell;

      if (cell == null)
      {
        return null;
      }

      if (cell.IsAuto)
      {
        result = "auto";
      }
      else
      {
        d = (double)cell.Value;

        result = d.ToString();
      }

      return result;
    }

    public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
    {
      double d;
      bool isAuto;
      string str;
      DataCell cell;
      object result;

      if (targetType != typeof(DataCell))
      {
        return null;
      }

      if ((value == null) || (value.GetType() != typeof(string)))
      {
        return null;
      }

      // Matching ignores case and surrounding spaces, so " Auto " yields a cell with value 0 and
      // IsAuto set; any other text is parsed untrimmed.
      if((str=((string)value).Trim().ToUpper())=="AUTO")
      {
        d = 0d;
        isAuto = true;
      }
      else
      {
        d = StringToDouble((string)value);

        isAuto = false;
      }

      cell = (DataCell)Activator.CreateInstance(targetType, d);
      cell.IsAuto = isAuto;

      result = cell;

      return result;
    }
    #endregion
  }
}
