using System;
using System.Windows;
using BraveRex.Properties;
using System.Globalization;

namespace BraveRex.Converters
{
    /// <summary>
    /// A class that converts between a Visibility and an enum.
    /// </summary>
    public class EnumToVisibilityConverter : EnumToBoolConverter
    {
        /// <summary>
        /// Gets or sets the default visibility.
        /// </summary>
        /// <value>The default visibility.</value>
        public Visibility DefaultVisibility { get; set; }

        /// <summary>
        /// Gets or sets the visibility to use when the enumerations are true.
        /// </summary>
        /// <value>The visibility when true.</value>
        public Visibility SelectVisibility { get; set; }

        /// <summary>
        /// Converts a value. 
        /// </summary>
        /// <param name="value">The value produced by the binding source.</param>
        /// <param name="targetType">The type of the binding target property.</param>
        /// <param name="parameter">The converter parameter to use.</param>
        /// <param name="culture">The culture to use in the converter.</param>
        /// <returns>
        /// A converted value. If the method returns null, the valid null value is used.
        /// </returns>
        public override object Convert(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            // UnsetValue for any target type other than Visibility makes the binding fall back to
            // its default value instead of applying a Visibility.
            object result = DependencyProperty.UnsetValue;

            if (targetType == typeof(Visibility))
            {
                // The base result is cast straight to bool. If the base converter returns anything
                // else for these arguments, the cast throws.
                bool test = (bool)base.Convert(value, typeof(bool), parameter, culture);

                // A true result selects SelectVisibility and anything else selects
                // DefaultVisibility. Both properties default to Visible, so until they are set the
                // control shows either way.
                if (test)
                    result = SelectVisibility;
                else
                    result = DefaultVisibility;
            }

            return result;
        }

        /// <summary>
        /// Convert back from the target to the source.
        /// </summary>
        /// <param name="value">The target value.</param>
        /// <param name="targetType">The target type.</param>
        /// <param name="parameter">The parameter to use.</param>
        /// <param name="culture">The specific culture to use.</param>
        /// <returns></returns>
        public override object ConvertBack(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            // The converter is one-way, because several enum values can map to the same
            // Visibility.
            throw new NotSupportedException(Resources.NotSupported);
        }
    }
}
