using System;
using System.Globalization;
using System.Windows;
using System.Windows.Data;
using BraveRex.Controls.Viewers;

namespace BraveRex.Converters
{
    /// <summary>Konwerter daty i czasu <see cref="DateTime"/> na tekst</summary>
    //--------------------------------------------------------------------------
    public class DateTimeToStringConverter : IValueConverter
    {
        /// <summary>Łańcuch formatujący</summary>
        //----------------------------------------------------------------------
        public string FormatString { get; set; }
        /// <summary>
        /// Only the first character of this value is used, as a standard format specifier, and only
        /// when FormatString is empty.
        /// </summary>
        public string FormatType { get; set; }
        
        #region IValueConverter Members
        
        /// <summary>Konwertuje wartość daty i czasu na tekstową</summary>
        /// <param name="value">Wartość daty i czasu zawarta w źródle danych</param>
        /// <param name="targetType">Typ wartości docelowej przyjmowany przez powiązanie</param>
        /// <param name="parameter">Parametr nieużywany</param>
        /// <param name="culture">Oznaczenie kultury lokalizacji</param>
        /// <returns>Tekstowa wartość danych</returns>
        //----------------------------------------------------------------------
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            DateTime t;
            string returnValue;
            object result;
            
            // Any target other than string gets an empty string rather than an exception.
            if (targetType != typeof(string))
            {
                result = string.Empty;
                return result;
            }
            // A null or non-DateTime value also shows as empty text.
            if (!(value is DateTime))
            {
                result = string.Empty;
                return result;
            }
            t = (DateTime)value;
            try
            {
                // FormatString takes precedence over FormatType, and the binding culture is used
                // only when both are empty.
                if (!string.IsNullOrEmpty(FormatString))
                    returnValue = t.ToString(FormatString);
                else if (!string.IsNullOrEmpty(FormatType))
                    returnValue = t.ToString(FormatType.Substring(0, 1), Culture.CurrentUICulture);
                else returnValue = t.ToString(culture);
            }
            catch (Exception ex)
            {
                // A formatting failure shows the exception message as the cell text instead of
                // letting it reach the binding.
                returnValue = ex.Message;
            }
            result = returnValue;
            return result;
        }

        /// <summary>Konwertuje wartość tekstową na datę i czas</summary>
        /// <param name="value">Tekstowa wartość w interfejsie użytkownika</param>
        /// <param name="targetType">Typ wartości źródła danych</param>
        /// <param name="parameter">Parametr nieużywany</param>
        /// <param name="culture">Oznaczenie kultury lokalizacji</param>
        /// <returns>Datę i czas jako wartość danych</returns>
        //----------------------------------------------------------------------
        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            object result;

            // For a non-DateTime target, the current time is returned regardless of the input.
            if (targetType != typeof(DateTime))
            {
                result = DateTime.Now;
                return result;
            }
            if (!(value is string))
            {
                result = DateTime.Now;
                return result;
            }
            // This culture is not used by the parse below.
            if (culture == null) culture = CultureInfo.CurrentCulture;
            DateTime returnValue;
            try
            {
                // The typed text is read with Culture.CurrentUICulture, not the binding culture,
                // so it must follow that culture's date pattern.
                returnValue = DateTime.Parse((string)value, Culture.CurrentUICulture);
            }
            catch (Exception ex)
            {
                ex = ex.GetBaseException();
                // Text that cannot be parsed leaves the source date unchanged and shows as a
                // conversion error on the binding.
                result = DependencyProperty.UnsetValue;
                return result;
            }
            result = returnValue;
            return result;
        }

        #endregion

    }
}
