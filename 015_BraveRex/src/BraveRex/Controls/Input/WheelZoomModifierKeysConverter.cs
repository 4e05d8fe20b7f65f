/*
 * Converts modifier-key flags to and from text such as "Ctrl+Alt". Parsing trims the input, splits
 * it on '+', and ORs each recognised name into the result. Formatting walks the flags in a fixed
 * order and joins their names with '+'. CanConvertTo and ConvertTo both require
 * IsDefinedModifierKeys, so values with bits outside the four modifier flags are refused.
 */
namespace BraveRex.Controls.Input
{
  using System;
  using System.ComponentModel;
  using System.Globalization;
  using System.Windows.Input;

  /// <summary>
  /// Provides a type converter to convert <see cref="ModifierKeys"/>
  /// values to and from other representations.
  /// </summary>
  public class WheelZoomModifierKeysConverter : TypeConverter
  {
    const char Separator = '+';
    /// <summary>
    /// Mask of all four modifier flags; IsDefinedModifierKeys rejects any value that has a bit
    /// outside it.
    /// </summary>
    static ModifierKeys AllModifierKeys = ModifierKeys.Alt | ModifierKeys.Control | ModifierKeys.Shift | ModifierKeys.Windows;
    public override bool CanConvertFrom( ITypeDescriptorContext context, Type sourceType )
    {
      return sourceType == typeof( string );
    }

    public override bool CanConvertTo( ITypeDescriptorContext context, Type destinationType )
    {
      // Conversion to string is offered only when the context carries the ModifierKeys instance
      // itself and that value is defined, so a null context answers false.
      return context != null
          && context.Instance is ModifierKeys
          && IsDefinedModifierKeys( (ModifierKeys)context.Instance )
          && destinationType == typeof( string )
          ;
    }

    public override object ConvertFrom( ITypeDescriptorContext context, CultureInfo culture, object source )
    {
      if ( !( source is string ) )
        throw GetConvertFromException( source );

      string text = ( (string)source ).Trim();

      // The culture argument is ignored; names are upper-cased with the invariant culture, so
      // matching does not depend on the caller's locale.
      return ConvertFromString( text, CultureInfo.InvariantCulture );
    }

    public override object ConvertTo( ITypeDescriptorContext context, CultureInfo culture, object value, Type destinationType )
    {
      if ( destinationType == null )
        throw new ArgumentNullException( "destinationType" );

      if ( !typeof( string ).Equals( destinationType ) )
      {
        throw GetConvertToException( value, destinationType );
      }

      // The cast throws if value is not a ModifierKeys, before the defined-value check runs.
      ModifierKeys keys = (ModifierKeys)value;
      if ( !IsDefinedModifierKeys( keys ) )
        throw new InvalidEnumArgumentException( "value", (int)keys, typeof( ModifierKeys ) );

      return ConvertToString( keys );
    }

    ModifierKeys ConvertFromString( string text, CultureInfo culture )
    {
      ModifierKeys result = ModifierKeys.None;

      if ( text.Length == 0 )
        return result;

      int pos;
      string s;

      // Each pass takes the text before the next '+', matches it case-insensitively, then drops it
      // and the separator. For example, "ctrl + alt" yields "CTRL" then "ALT", giving Control|Alt,
      // and the loop stops after the pass that found no '+'.
      do
      {
        pos = text.IndexOf( Separator );
        s = ( pos >= 0 ? text.Substring( 0, pos ) : text ).Trim().ToUpper( culture );

        switch ( s )
        {
          case "CONTROL":
          case "CTRL":
            {
              result |= ModifierKeys.Control;
            }
            break;
          case "ALT":
          case "ALTERNATE":
            {
              result |= ModifierKeys.Alt;
            }
            break;
          // An empty token ends parsing early with whatever has been gathered, so "Ctrl+" gives
          // Control.
          case "":
            return result;
          default:
            throw new NotSupportedException( "Unknown key :" + s );
        }

        // When pos is -1 this is Substring(0), which leaves text unchanged; the loop condition
        // then exits.
        text = text.Substring( pos + 1 );
      }
      while ( pos != -1 );

      return result;
    }

    static string ConvertToString( ModifierKeys modifierKeys )
    {
      // Names are appended in the fixed order Control, Alt, Windows, Shift, with '+' added only
      // after a non-empty result, so Control|Alt gives "Ctrl+Alt".
      string result = string.Empty;
      if ( ( modifierKeys & ModifierKeys.Control ) == ModifierKeys.Control )
      {
        result += MatchModifiers( ModifierKeys.Control );
      }
      if ( ( modifierKeys & ModifierKeys.Alt ) == ModifierKeys.Alt )
      {
        if ( result.Length > 0 )
          result += Separator;

        result += MatchModifiers( ModifierKeys.Alt );
      }
      if ( ( modifierKeys & ModifierKeys.Windows ) == ModifierKeys.Windows )
      {
        if ( result.Length > 0 )
          result += Separator;

        result += MatchModifiers( ModifierKeys.Windows );
      }
      if ( ( modifierKeys & ModifierKeys.Shift ) == ModifierKeys.Shift )
      {
        if ( result.Length > 0 )
          result += Separator;

        result += MatchModifiers( ModifierKeys.Shift );
      }

      return result;
    }

    internal static string MatchModifiers( ModifierKeys modifierKeys )
    {
      switch ( modifierKeys )
      {
        case ModifierKeys.Alt:
          return "Alt";
        case ModifierKeys.Control:
          return "Ctrl";
        default:
          return string.Empty;
      }
    }

    public static bool IsDefinedModifierKeys( ModifierKeys modifierKeys )
    {
      // A value passes when all its bits lie within AllModifierKeys; None would also pass the mask
      // test alone.
      return modifierKeys == ModifierKeys.None
          || ( ( modifierKeys & ~AllModifierKeys ) == 0 );
    }
  }
}
