using System;
using System.Globalization;
using System.Linq;
using System.Text;
using System.Windows.Data;

using BraveRex.Data;

using BraveRex.Controls.Viewers;


namespace BraveRex.Converters
{
  /// <summary>
  /// DataConverter that converts double values to text
  /// and optionally back again
  /// </summary> 
  public class DoubleDataToStringConverter : IValueConverter
  {
    #region M_Factor
    /// <summary>
    /// Value by which referenced value should be multiplied
    /// before converting to text, and divided by
    /// when ConvertBack is called
    /// </summary>
    protected double m_Factor;
    #endregion

    #region M_BackFactor
    /// <summary>
    /// Value by which referenced value should be multiplied
    /// when ConvertBack is called ( usually the reciprocal of
    /// M_Factor );
    /// </summary>
    protected double m_BackFactor;
    #endregion

    #region M_DecimalDigits
    /// <summary>
    /// Maximum number of decimal digits used when
    /// converting values
    /// </summary> 
    protected int m_DecimalDigits;
    #endregion

    #region DataConverter       ///
    /// <summary>
    /// Unit type conversion string used to appy 
    /// a Factor for converting computed stress values
    /// to the preferenced [non metric] units
    /// </summary>
    private string m_DataConverter_ = String.Empty;
    public String DataConverter
    {
      get
      {
        return m_DataConverter_;
      }
      set
      {
        // A unit string that Units.Convert cannot resolve to a number (NaN) is ignored, leaving
        // the previous factor and string in place.
        double b = Units.Convert( value, 1.0d );
        if ( !Double.IsNaN( b ) )
        {
          m_Factor = b;
          m_DataConverter_ = value;
          // Setting DataConverter resets the back factor to the reciprocal, so BackConverter must
          // be assigned after it to take effect; the constructors keep that order.
          m_BackFactor = 1.0d/b;
        }
      }
    }
    #endregion


    #region BackConverter     ///
    /// <summary>
    /// Unit type conversion string use to apply a factor
    /// for converting user inputs in preferenced
    /// units to metric units
    /// </summary>
    private string m_BackConverter_ = String.Empty;
    public String BackConverter
    {
      get
      {
        return m_BackConverter_;
      }
      set
      {
        // An explicit back factor replaces the reciprocal when the two units are not exact
        // inverses.
        double b = Units.Convert( value, 1.0d );
        if ( !Double.IsNaN( b ) )
        {
          m_BackFactor = b;
          m_BackConverter_ = value;
        }
      }
    }
    #endregion

    #region DecimalDigits         ///
    /// <summary>
    /// Maximum number of decimal digits used when
    /// converting value; values outside 0..15 are ignored
    /// </summary>
    public int DecimalDigits
    {
      get
      {
        return m_DecimalDigits;
      }
      set
      {
        if ( value >= 0 && value <= 15 )
        {
          m_DecimalDigits = value;
        }
      }
    }
    #endregion 

    #region Constructors     ///
    public DoubleDataToStringConverter()
    {
      m_Factor = 1.0d;
      m_BackFactor = 1.0d;
      m_DecimalDigits = 3;
    }

    public DoubleDataToStringConverter( string dataConverter )
    {
      m_Factor = 1.0d;
      m_BackFactor = 1.0d;
      m_DecimalDigits = 3;
      // Factors start at 1.0 so an unresolvable unit string leaves values unscaled.
      DataConverter = dataConverter;
    }

    public DoubleDataToStringConverter( string dataConverter, int digits )
    {
      m_Factor = 1.0d;
      m_BackFactor = 1.0d;
      m_DecimalDigits = 3;
      DataConverter = dataConverter;
      DecimalDigits = digits;
    }

    public DoubleDataToStringConverter( string dataConverter, string backConverter )
    {
      m_Factor = 1.0d;
      m_BackFactor = 1.0d;
      m_DecimalDigits = 3;
      DataConverter = dataConverter;
      BackConverter = backConverter;
    }

    public DoubleDataToStringConverter( string dataConverter,
                                        string backConverter,
                                        int digits )
    {
      m_Factor = 1.0d;
      m_BackFactor = 1.0d;
      m_DecimalDigits = 3;
      DataConverter = dataConverter;
      BackConverter = backConverter;
      // Digits outside 0..15 are ignored by the setter, keeping the default of 3; Math.Round
      // accepts only 0..15.
      DecimalDigits = digits;
    }
    #endregion

    #region Convert       ///
    /// <summary>
    /// Converts a stored value to its display text
    /// </summary>
    /// <param name="value"></param>
    /// <returns></returns>
    public object Convert( object value )
    {
      return DirectConvert( value, typeof( string ), null, null );
    }
    #endregion


    #region Double<->StringFunctions
    #region StringToDouble      ///
    /// <summary>
    /// Takes a string containing
    /// number and attempts to convert
    /// to a double using the 
    /// currentUICulture to determine
    /// whether number compenents are separated
    /// by dot of comma & how to account for thousands separator
    /// </summary>
    /// <param name="value"></param>
    protected double StringToDouble( string value )
    {
      string v = value;
      CultureInfo culture = Culture.CurrentUICulture;
      // Replacing comma then dot with the culture's decimal separator lets users type either mark,
      // e.g. "1,5" and "1.5" both parse as 1.5 under a dot culture. A thousands separator typed as
      // comma or dot is turned into a decimal mark too, so "1,234.5" becomes "1.234.5" and fails.
      if ( culture.NumberFormat.NumberDecimalSeparator != Workspace.Comma )
      {
        v = v.Replace( Workspace.Comma,
                        culture.NumberFormat.NumberDecimalSeparator );
      }
      if ( culture.NumberFormat.NumberDecimalSeparator != Workspace.Dot )
      {
        v = v.Replace( Workspace.Dot,
                        culture.NumberFormat.NumberDecimalSeparator );
      }
      // Text that cannot be parsed, or is out of range, yields NaN instead of throwing, so
      // DirectConvert shows empty text and InverseConvert stores NaN.
      try
      {
        return System.Convert.ToDouble( v, culture );
      }
      catch (System.FormatException)
      {
        return Double.NaN;
      }
      catch (System.OverflowException)
      {
        return Double.NaN;
      }
    }
    #endregion

    #region DoubleToString   ///
    /// <summary>
    /// Converts number to string in the given culture
    /// for displaying
    /// </summary>
    protected virtual string DoubleToString( double data,
                                        CultureInfo culture )
    {
      return data.ToString( culture );
    }
    #endregion
    #endregion

    #region M_FactorChange       ///
    /// <summary>
    /// Called before m_Factor or m_BackFactor is applied
    /// to a value, so derived converters can refresh them
    /// </summary>
    protected virtual void M_FactorChange()
    {
    }
    #endregion

    #region DirectConvert
    /// <summary>
    /// Called to convert stored value to data
    /// </summary>
    /// <param name="value"></param>
    /// <returns></returns>
    protected virtual object DirectConvert( object value,
                                             Type targetType,
                                             object parameter,
                                             CultureInfo culture )
    {
      object o;
      if ( value != null )
      {
        double d;
        Type valueType = value.GetType();
        // DataCell and its subclasses give up their Value; any other type goes through
        // System.Convert, which can throw for types that are not numeric.
        if ( valueType == typeof( DataCell ) ||
             valueType.IsSubclassOf( typeof( DataCell ) ) )
        { d = ( ( DataCell ) value ).Value; }
        else if ( valueType == typeof( double ) )
        { d = ( double ) value; }
        else if ( valueType == typeof( string ) )
        {
          // ie if source data type string not numeric
          d = StringToDouble( ( string ) value );
        }
        else
        { d = System.Convert.ToDouble( value, Culture.CurrentUICulture ); }

        // NaN shows as empty text so missing values appear blank, not as "NaN".
        if ( Double.IsNaN( d ) )
        {
          o = String.Empty;
        }
        else
        {
          // The hook runs before every use of the factor, so a derived converter can change units
          // between calls without the binding being rebuilt.
          M_FactorChange();
          d *= m_Factor;
          // Rounding happens after scaling, so the digit count applies to the displayed units,
          // e.g. 2.54 * 0.3937 = 0.999998 shows as "1" with 3 digits.
          d = Math.Round( d, m_DecimalDigits );
          // Formatting uses the application's current UI culture rather than the culture passed by
          // the binding, which is ignored here.
          o = DoubleToString( d, Culture.CurrentUICulture );
        }
      }
      else
      {
        o = String.Empty;
      }
      return o;
    }
    #endregion

    #region InverseConvert
    /// <summary>
    /// Called by convertBack method to convert data back
    /// to stored value
    /// </summary>
    /// <param name="value"></param>
    /// <returns></returns>
    protected virtual object InverseConvert( object value,
                                               Type targetType,
                                               object parameter,
                                               CultureInfo culture )
    {
      object o;
      // A target of DataCell or a subclass is built through a constructor taking one double, so
      // any such subclass needs one.
      bool isCell = targetType == typeof( DataCell ) ||
                    targetType.IsSubclassOf( typeof( DataCell ) );
      if ( isCell || targetType == typeof( double ) )
      {
        if ( value != null && value.GetType() == typeof( string ) )
        {
          double d = StringToDouble( ( string ) value );
          M_FactorChange();
          // Unparsed text gives NaN, which stays NaN after scaling and is stored as such.
          d *= m_BackFactor;
          if ( isCell )
          {
            o = Activator.CreateInstance( targetType, new Object[] { d } );
          }
          else
          {
            o = d;
          }
        }
        else
        {
          // Non-text input, or an unsupported target type, yields a DataCell holding NaN, even
          // when the target is double.
          o = ( DataCell ) double.NaN;
        }
      }
      else
      {
        o = ( DataCell ) double.NaN;
      }
      return o;
    }
    #endregion

    #region IValueConverter members
    #region IValueConverter.Convert
    /// <summary>
    /// Called when object that has been bound wants to show value from source
    /// </summary>
    /// <param name="value">Value being shown</param>
    /// <param name="targetType">Expected targetType</param>
    /// <param name="parameter">Conversion parameter</param>
    /// <param name="culture">Culture passed by the binding</param>
    /// <returns>Value to show to user</returns>
    public object Convert( object value,
                           Type targetType,
                           object parameter,
                           CultureInfo culture )
    {
      return DirectConvert( value, targetType, parameter, culture );
    }
    #endregion

    #region IValueConverter.ConvertBack
    /// <summary>
    /// Called when bound control passes a changed value back to the source
    /// </summary>
    /// <param name="value">The new value</param>
    /// <param name="targetType">What the new value should be (eg DataCell)</param>
    /// <param name="parameter">Conversion parameter</param>
    /// <param name="culture">Culture passed by the binding</param>
    /// <returns></returns>
    public object ConvertBack( object value,
                               Type targetType,
                               object parameter,
                               CultureInfo culture )
    {
      return InverseConvert( value, targetType, parameter, culture );
    }
    #endregion
    #endregion
  }
}
