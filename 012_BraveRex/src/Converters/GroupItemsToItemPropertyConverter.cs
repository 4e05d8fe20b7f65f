using System;
using System.Collections.Generic;
using System.Linq;
using System.Collections;
using System.Windows.Data;
using BraveRex.Properties;
using System.Globalization;

namespace BraveRex.Converters
{
    /// <summary>
    /// A converter class used to get the value of a property of the first non-null item in a group of items.
    /// </summary>
    public class GroupItemsToItemPropertyConverter : IValueConverter
    {
        /// <summary>
        /// This array holds the separator for the dotted property paths accepted by PropertyName.
        /// </summary>
        private static char[] PropertySplitterChars = new char[] { '.' };

        /// <summary>
        /// Gets or sets the name of the property.  Can be in the dot format to get to properties of properties.
        /// </summary>
        /// <value>The name of the property.</value>
        public string PropertyName { get; set; }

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
        public object Convert(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            // The value must be a sequence of reference types to be read. An IEnumerable of value
            // types, or a non-generic collection, fails this cast and yields an empty string.
            IEnumerable<Object> items = value as IEnumerable<Object>;
            object result = null;

            if (items != null)
            {
                // Only the items up to the first non-null one are enumerated.
                using (IEnumerator<Object> enumerator = items.GetEnumerator())
                {
                    Object item;

                    //
                    // Now iterate through the items of the group.  The first non-null one will be the result
                    //
                    while (enumerator.MoveNext())
                    {
                        item = enumerator.Current;
                        if (item != null)
                        {
                            result = item;
                            break;
                        }
                    }
                }

                //
                // We should now have the first item in the group.  Let's get it's property value.
                //
                result = Reflections.GetPropertyData(result, PropertyName);
                // A null property value becomes an empty string so that text targets show nothing.
                // A null value also covers an empty group, or a group that holds only nulls, where
                // the lookup receives null.
                if (result == null)
                {
                    result = string.Empty;
                }
            }
            else
                result = string.Empty;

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
        public object ConvertBack(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            throw new NotSupportedException(Resources.NotSupported);
        }
    }
}
