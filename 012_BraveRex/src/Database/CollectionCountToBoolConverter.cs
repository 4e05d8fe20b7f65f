using System;
using System.Collections;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;

namespace BraveRex.Database
{
    /// <summary>
    /// Converter to convert the number of items in a set to a boolean value
    /// </summary>
    public class CollectionCountToBoolConverter : IValueConverter
    {
        #region Interface: IValueConverter

        /// <summary>
        /// Converts the number of items in a collection to a boolean value where a collection with more than one item
        /// will return true while any other collection will return false
        /// </summary>
        public object Convert(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            // Every path ends in a boolean, so a bound bool property never receives a non-bool;
            // only a non-null ICollection whose Count is 2 or more gives true.
            object returnValue;
            ICollection collection;

            // Ensure we're dealing with the type we expect
            if (targetType == typeof(bool))
            {
                // Attempt to convert the value into a collection
                collection = value as ICollection;

                // Is this value a valid collection?
                if (collection != null)
                {
                    // Yup, return true if there's more than one item
                    returnValue = collection.Count > 1;
                }
                else if (value == null)
                {
                    // There was no value.
                    returnValue = false;
                }
                else
                {
                    // an invalid value was received; return false
                    returnValue = false;
                }
            }
            else
            {
                // an invalid value was received; return false
                returnValue = false;
            }
            // Null, a non-collection value and a non-bool target all give false, so the bound
            // control sees the same result as for an empty or single-item collection.
            return returnValue;
        }

        /// <summary>
        /// Not supported; always throws
        /// </summary>
        public object ConvertBack(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            // Bindings that write back, such as TwoWay, would raise this exception, so the
            // converter only suits one-way bindings.
            throw new KeyNotFoundException();
        }

        #endregion // Interface: IValueConverter
    }
}
