/*
 * Maps a double to true when it is negative and to false otherwise, for one-way bindings.
 */
using System ;
using System.Windows.Data ;
using System.Globalization ;
using BraveRex.Properties ;

namespace BraveRex.Converters
  {
  public class LessZeroToBoolConverter : IValueConverter
    {
    public object Convert ( object value, Type targetType, object parameter, CultureInfo culture )
      {
      object Value ;
      var Flag = ( value is double ) ;
      // Non-double input, including a boxed int or float, yields null.
      if ( ! Flag )
        return null ;
      // NaN compares false with zero, so it ends up as false.
      Flag = ! ( (double)value < 0 ) ;
      if ( Flag )
        Value = false ;
      else
        Value = true ;

      return Value ;
      }

    public object ConvertBack ( object value, Type targetType, object parameter, CultureInfo culture )
      {
      throw new NotSupportedException ( Resources.NotSupported ) ;
      }
    }
  }
