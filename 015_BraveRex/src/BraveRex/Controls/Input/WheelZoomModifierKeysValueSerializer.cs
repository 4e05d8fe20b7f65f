namespace BraveRex.Controls.Input
{
  using System.ComponentModel;
  using System.Windows.Input;
  using System.Windows.Markup;

  /// <summary>
  /// Represents a value serializer of a ModifierKeys value to and
  /// from MarkupExtension values.
  /// </summary>
  public class WheelZoomModifierKeysValueSerializer : ValueSerializer
  {
    /// <summary>
    /// Returns a System.Boolean value that indicates whether the <see cref="WheelZoomModifierKeysConverter"/>
    /// control converter instance can convert from a string parameter.
    /// </summary>
    /// <param name="value">The string value that is the source to be converted.</param>
    /// <param name="context">A <see cref="IValueSerializerContext"/> that provides a type descriptor context.</param>
    /// <returns><c>true</c> if the value serializer can convert from the specified value.</returns>
    public override bool CanConvertFromString( string value, IValueSerializerContext context )
    {
      // Every string is reported convertible; bad text only fails later, inside the conversion.
      return true;
    }

    /// <summary>
    /// Returns whether an object is able to be converted to a string.
    /// </summary>
    /// <param name="value">Object to serialize.</param>
    /// <param name="context">Serializer context.</param>
    /// <returns><c>true</c> if the value serializer can convert from the specified value.</returns>
    public override bool CanConvertToString( object value, IValueSerializerContext context )
    {
      // Uses the WPF ModifierKeysConverter check, so only values made of the four defined flags,
      // or None, are serializable.
      return value is ModifierKeys
          && ModifierKeysConverter.IsDefinedModifierKeys( (ModifierKeys)value );
    }

    /// <summary>
    /// Converts a string value to a value type.
    /// </summary>
    /// <param name="value">String to convert.</param>
    /// <param name="context">Serializer context.</param>
    /// <returns>System.Object that is the conversion of value.</returns>
    public override object ConvertFromString( string value, IValueSerializerContext context )
    {
      // The converter is looked up for the ModifierKeys type through TypeDescriptor, not created
      // directly from this assembly's converter class.
      TypeConverter converter = TypeDescriptor.GetConverter( typeof( ModifierKeys ) );
      if ( converter != null )
      {
        return converter.ConvertFromString( value );
      }
      else
      {
        // Reached only when no converter is found for the type.
        return base.ConvertFromString( value, context );
      }
    }

    /// <summary>
    /// Converts a value to a string.
    /// </summary>
    /// <param name="value">The value to convert.</param>
    /// <param name="context">Serializer context.</param>
    /// <returns>
    /// A <see cref="System.String"/> that is the conversion of value or null if the object cannot be serialized.
    /// </returns>
    public override string ConvertToString( object value, IValueSerializerContext context )
    {
      TypeConverter converter = TypeDescriptor.GetConverter( typeof( ModifierKeys ) );
      if ( converter != null )
      {
        // Invariant conversion keeps saved markup independent of the current culture.
        return converter.ConvertToInvariantString( value );
      }
      else
      {
        return base.ConvertToString( value, context );
      }
    }
  }
}
