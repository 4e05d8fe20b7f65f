using System;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;

using static BraveRex.Data.Material;

namespace BraveRex.Database
{
    /// <summary>
    /// Converter that converts MaterialType enum values to an associated tab index 
    /// </summary>
    public class MaterialTypeToTabIndexConverter : IValueConverter
    {
        #region Interface: IValueConverter

        /// <summary>
        /// Converts an BraveRex.Data.Material.MaterialType into a tab index
        /// </summary>
        public object Convert(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            MaterialType material;
            object tabIndex;

            // Null, a type other than MaterialType or a target other than Int32 all select tab 0,
            // so a bad binding looks the same as concrete.
            if (value != null) 
            {
                // Check to ensure both we're getting a material type input, and the converter is attempting to convert to a tab index for a tab control
                if (value.GetType().Equals(typeof(MaterialType)) && 
                    targetType.Equals(typeof(System.Int32)))
                {
                    // Cast to an identify what material it is
                    material = (MaterialType)value;

                    // Convert our MaterialType's (basically an enum) to a corresponding tab index
                    // Concrete is index 0, everything else is index 1
                    if (material == MaterialType.Concrete)
                    {
                        // The boxed int must match an Int32 target exactly; returning the enum or
                        // another numeric type would not set SelectedIndex.
                        tabIndex = 0;
                    }
                    else
                    {
                        // Every non-concrete material, including values added to the enum later,
                        // maps to the second tab, so a tab control bound here needs at least two
                        // tabs.
                        tabIndex = 1;
                    }
                }
                else 
                {
                    // an invalid value was received; defaulting to the first tab
                    tabIndex = 0;
                }
            }
            else {
                // an nothing was received; defaulting to the first tab
                tabIndex = 0;
            }
            // The result is always 0 or 1, never -1, so some tab is always selected.
            return tabIndex;
        }

        /// <summary>
        /// Not supported; always throws
        /// </summary>
        public object ConvertBack(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            // Selecting a tab can push SelectedIndex back through a TwoWay binding and reach this
            // exception, so bind it one-way.
            throw new KeyNotFoundException();
        }

        #endregion // Interface: IValueConverter
    }
}
