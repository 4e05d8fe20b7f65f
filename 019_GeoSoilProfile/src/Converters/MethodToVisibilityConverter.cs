/*
 * Maps a method name string to an element's visibility: the element is collapsed when the name
 * equals the lookup table's Core_ModifiedMohr entry and visible for any other string.
 */
using System;
using System.Windows.Data;
using System.Windows;
using System.Globalization;
using GeoCommonUtils.GeoMathObjects;
using System.Runtime.CompilerServices;

namespace GeoSoilProfile.Converters
{
    public class MethodToVisibilityConverter : IValueConverter
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            // The string == compares contents, not references. A non-string value makes the cast
            // throw. A null value is compared like any other string instead of throwing.
            return (string)value == EnumStringLookUpTable.Core_ModifiedMohr ? 
                Visibility.Collapsed : Visibility.Visible;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            return false;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public MethodToVisibilityConverter()
        {
        }
    }
}
