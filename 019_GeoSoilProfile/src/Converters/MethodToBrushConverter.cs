/*
 * Converts a boolean binding value into one of two brushes, black for true and blue for false. The
 * brushes are created once per converter instance, so every converted value shares them.
 */
using System;
using System.Windows.Data;
using System.Windows.Media;
using System.Globalization;
using System.Runtime.CompilerServices;

namespace GeoSoilProfile.Converters
{
    public class MethodToBrushConverter : IValueConverter
    {
        private SolidColorBrush trueBrush;
        private SolidColorBrush falseBrush;

        [MethodImpl(MethodImplOptions.NoInlining)]
        public MethodToBrushConverter()
        {
            trueBrush = new SolidColorBrush(Colors.Black);
            falseBrush = new SolidColorBrush(Colors.Blue);
            // Freezing makes the brushes unmodifiable, which lets one instance be shared by all
            // bound elements and read from any thread.
            trueBrush.Freeze();
            falseBrush.Freeze();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            // The unboxing cast throws if the value is null or not a bool, so the bound property
            // must be a non-null boolean.
            return (bool)value ? trueBrush :
                                falseBrush;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            return null;
        }
    }
}
