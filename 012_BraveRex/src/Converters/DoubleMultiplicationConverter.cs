using System;
using System.Windows;
using System.Windows.Data;
using BraveRex.Data;
using System.Globalization;

namespace BraveRex.Converters
{
    /// <summary>Konwerter mnożenia <see cref="double"/></summary>
    //--------------------------------------------------------------------------
    public class DoubleMultiplicationConverter : IValueConverter
    {
        /// <summary>
        /// The default of 1 makes both directions return the value unchanged.
        /// </summary>
        private double multiplier_ = 1d;

        /// <summary>Mnożnik</summary>
        //----------------------------------------------------------------------
        public double Multiplier
        {
            get
            {
                return multiplier_;
            }
            set
            {
                multiplier_ = value;
            }
        }

        #region IValueConverter Members
        
        /// <summary>Konwertuje wartość <see cref="double"/> będącą w źródle danych</summary>
        /// <param name="value">Wartość <see cref="double"/> zawarta w źródle danych</param>
        /// <param name="targetType">Typ wartości docelowej przyjmowany przez powiązanie</param>
        /// <param name="parameter">Używane przez klasę dziedziczącą parametr</param>
        /// <param name="culture">Oznaczenie kultury lokalizacji</param>
        /// <returns>Pomnożona wartość przy wyjściu danych</returns>
        //----------------------------------------------------------------------
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            double dValue;
            object returnValue;
            
            // A missing value shows as empty text, not as zero.
            if (value == null)
            {
                return returnValue = string.Empty;
            }

            if (value.GetType() == typeof(DataCell))
                dValue = ((DataCell)value).Value;
            else if (value.GetType() == typeof(double))
                dValue = (double)value;
            else dValue = System.Convert.ToDouble(value, Culture.CurrentUICulture);
            // With Multiplier 100, a source value of 0.25 is displayed as 25.
            dValue *= multiplier_;
            returnValue = dValue;
            return returnValue;
        }

        /// <summary>Konwertuje wartość <see cref="double"/> będącą w UI</summary>
        /// <param name="value">Wartość <see cref="double"/> w interfejsie użytkownika</param>
        /// <param name="targetType">Typ wartości źródła danych</param>
        /// <param name="parameter">Używane przez klasę dziedziczącą parametr</param>
        /// <param name="culture">Oznaczenie kultury lokalizacji</param>
        /// <returns>Podzielona wartość przy wejściu danych</returns>
        //----------------------------------------------------------------------
        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            double doubleResult;
            object returnValue;
            
            // Only DataCell and double targets are supported; any other target receives NaN
            // wrapped in a DataCell.
            if (targetType != typeof(DataCell) && targetType != typeof(double))
            {
                return returnValue = (DataCell)double.NaN;
            }
            if (value == null)
            {
                // Empty input is stored as NaN rather than zero.
                return returnValue = (DataCell)double.NaN;
            }
            if (value.GetType() == typeof(DataCell))
                doubleResult = ((DataCell)value).Value;
            else if (value.GetType() == typeof(double))
                doubleResult = (double)value;
            else doubleResult = System.Convert.ToDouble(value, Culture.CurrentUICulture);
            // This undoes the display scaling, so an input of 25 with Multiplier 100 is stored as
            // 0.25. A Multiplier of 0 gives ±Infinity, or NaN for an input of 0, following double
            // division.
            doubleResult /= multiplier_;
            // The result is returned in the type the source expects, which is a DataCell or a
            // plain double.
            if (targetType == typeof(DataCell))
                returnValue = (DataCell)doubleResult;
            else if (targetType == typeof(double))
                returnValue = doubleResult;
            else returnValue = double.NaN;
            return returnValue;
        }

        #endregion
    }
}
