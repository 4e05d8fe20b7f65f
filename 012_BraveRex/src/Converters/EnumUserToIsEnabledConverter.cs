/*
 * Converts an enum value to a bool for a binding by comparing the enum member's name with a fixed
 * key string, and DefaultValue can invert the result.
 */
using System ;
using System.Windows.Data ;
using System.Globalization ;

namespace BraveRex.Converters
  {
  public class EnumUserToIsEnabledConverter : IValueConverter
    {
    private static readonly string M_Key ;
    private bool m_DefaultValue ;

    public bool DefaultValue
      {
      get { return m_DefaultValue ; }
      set { m_DefaultValue = value ; }
      }

    public EnumUserToIsEnabledConverter()
      {
      m_DefaultValue = true ;
      }

    public object Convert ( object value, Type targetType, object parameter, CultureInfo culture )
      {
      if ( targetType != typeof ( bool ) )
        return false ;
      var valueenum = value as Enum ;
      if ( valueenum != null )
        {
        Type TEnum = valueenum.GetType()  ;
        if ( Enum.IsDefined ( TEnum, valueenum ) )
          {
          // With DefaultValue true the result is "name equals key"; with false the XOR inverts it,
          // so a non-matching name gives false ^ true = true.
          var valueObject = ( valueenum.ToString() == M_Key ) ^ ( ! m_DefaultValue ) ;
          return valueObject ? true : false ;
          }
        }

      // Reached for non-enum values and for undefined members, such as unnamed flag combinations.
      return null ; 
      }

    public object ConvertBack ( object value, Type targetType, object parameter, CultureInfo culture )
      {
      throw new NotSupportedException ( Properties.Resources.NotSupported ) ;
      }

    static EnumUserToIsEnabledConverter()
      {
      M_Key = "e4d49be6-231a-48ee-87e4-9faa76309c1c" ;
      }
    }
  }
