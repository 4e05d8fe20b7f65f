/*
 * Turns a packed color stored in a long into a SolidColorBrush for bindings whose target is
 * exactly Brush. The top byte only chooses between fully transparent and opaque, and all other
 * inputs yield null.
 */
using System;
using System.Globalization;
using System.Windows.Data;
using System.Windows.Media;
using System.Windows;

namespace GeoSoilProfile.Converters
{
    /// <summary>
    /// ColorConverter
    /// </summary>
    public sealed class ColorConverter : IValueConverter
    {
        #region IValueConverter 成员

        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            Brush result = null;
            // Only a boxed long qualifies; an int, a string or null falls through and returns
            // null.
            if (value is long)
            {
                long abgr = (long)value;
                // Channels sit as red in bits 16–23, green in 8–15 and blue in 0–7. For example,
                // 0x00FF8000 gives r=0xFF, g=0x80, b=0x00.
                byte r = (byte)((abgr & 0xff0000) >> 16);
                byte g = (byte)((abgr & 0x00ff00) >> 8);
                byte b = (byte)(abgr & 0x0000ff);
                byte a = (byte)((abgr & 0xff000000) >> 24);

                // Targets such as SolidColorBrush or object do not match, and they also get null.
                if (targetType == typeof(Brush))
                {
                    // The top byte works as an on/off flag, not as a graded alpha: any nonzero
                    // value makes the brush fully transparent.
                    if (a != 0)//透明色
                    {
                        result = new SolidColorBrush(Color.FromArgb(0, r, g, b));
                    }
                    else
                    {
                        result = new SolidColorBrush(Color.FromArgb(0xff, r, g, b));//透明度为0xff
                    }
                }
            }

            return result;
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            // Writing back always yields null.
            return null;
        }

        #endregion
    }
}
