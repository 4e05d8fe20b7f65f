/*
 * Maps the load class values to display labels and back: G, Gstb as "G stb", Gdstb as "Gsd stb", Q
 * and A. Convert catches any exception and returns empty text in that case, so a null or
 * non-LoadClassEnum value displays as empty. ConvertBack matches the label text exactly and falls
 * back to G for anything it does not recognise.
 */
using System;
using System.Windows.Data;
using EC7.Enums;
using System.Windows;
using System.Globalization;
using Microsoft.Practices.Prism;

namespace EC7.Converters
{
    [ValueConversion(typeof(Object), typeof(string))]
    public class LoadConverter : IValueConverter
    {
        #region IValueConverter Members

        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            string strTemp = string.Empty;

            try
            {
                // A null or non-enum value makes this cast throw, which the catch below turns into
                // an empty result.
                var loadClass = (LoadClassEnum) value;
                if (value == null || value == (object)string.Empty)
                    return string.Empty;
                // An enum value outside these five cases leaves strTemp empty.
                switch (loadClass)
                {
                    case LoadClassEnum.G:
                        strTemp = "G";
                        break;
                    case LoadClassEnum.Gstb:
                        strTemp = "G stb";
                        break;
                    case LoadClassEnum.Gdstb:
                        strTemp = "Gsd stb";
                        break;
                    case LoadClassEnum.Q:
                        strTemp = "Q";
                        break;
                    case LoadClassEnum.A:
                        strTemp = "A";
                        break;
                }
            }
            catch (Exception exc)
            {
                // The exception's text is built and then dropped; the method goes on to return
                // strTemp, which is still empty if the cast failed.
                exc.ToString();
            }
            return strTemp;
        }

        public object ConvertBack(object value, Type targetType, object parameter,
                                                CultureInfo culture)
        {
            // G is the default, so unmatched text such as "g" or "q" yields G.
            var loadClass = LoadClassEnum.G;

            if (value.ToString() == "Gsd stb")
            {
                loadClass = LoadClassEnum.Gdstb;
            }
            else if (value.ToString() == "G stb")
            {
                loadClass = LoadClassEnum.Gstb;
            }
            else if (value.ToString() == "G")
            {
                loadClass = LoadClassEnum.G;
            }
            else if (value.ToString() == "Q")
            {
                loadClass = LoadClassEnum.Q;
            }
            else if (value.ToString() == "A")
            {
                loadClass = LoadClassEnum.A;
            }
            return loadClass;
        }

        #endregion
    }
}
