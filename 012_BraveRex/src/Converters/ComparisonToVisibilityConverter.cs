/*
 * Turns one or two numeric binding values into a WPF Visibility by comparing them with the
 * operator named in Comparison. Each value may be a raw double or a DataCell, whose Value is read,
 * and either can be made absolute first. A missing or non-numeric second value counts as zero. A
 * wrong target type, an empty or non-numeric first value, or a null or unknown operator yields
 * NullVisibility. Conversion runs one way only.
 */
namespace BraveRex.Converters
{
    using System;
    using System.Collections.Generic;
    using System.Globalization;
    using System.Windows;
    using System.Windows.Data;
    using BraveRex.Data;

    public class ComparisonToVisibilityConverter : IMultiValueConverter
    {
        /// <summary>
        /// The defaults test equality, show the element when the test holds, collapse it when it
        /// fails, and hide it when the input can't be compared, with no absolute values taken.
        /// </summary>
        public ComparisonToVisibilityConverter()
        {
            this.Comparison = "=";
            this.TrueVisibility = Visibility.Visible;
            this.FalseVisibility = Visibility.Collapsed;
            this.NullVisibility = Visibility.Hidden;
            this.FirstAsAbs = false;
            this.SecondAsAbs = false;
        }

        /// <summary>
        /// The accepted texts are exactly "=", "!=", "&lt;", "&lt;=", "&gt;" and "&gt;=", matched
        /// by the default case-sensitive string comparer, so " =" with a space falls through to
        /// NullVisibility.
        /// </summary>
        public string Comparison { get; set; }

        public Visibility TrueVisibility { get; set; }

        public Visibility FalseVisibility { get; set; }

        public Visibility NullVisibility { get; set; }

        public bool FirstAsAbs { get; set; }

        public bool SecondAsAbs { get; set; }

        public object Convert(object[] values, Type targetType, object parameter, CultureInfo culture)
        {
            // Starting from NullVisibility lets every early return below report the uncomparable
            // case without further work.
            object result = this.NullVisibility;
            // Only a Visibility target is served; binding to a property of any other type returns
            // NullVisibility.
            bool flag = targetType == typeof(Visibility);
            if (flag == false)
            {
                return result;
            }

            flag = values != null && values.Length != 0;
            if (flag == false)
            {
                return result;
            }

            // Only the first value has to be numeric; a string or null here ends the conversion.
            flag = values[0] is double || values[0] is DataCell;
            if (flag == false)
            {
                return result;
            }

            double doubleFirstValue;
            flag = values[0] is double;
            if (flag == true)
            {
                doubleFirstValue = (double)values[0];
            }
            else
            {
                doubleFirstValue = ((DataCell)values[0]).Value;
            }

            if (this.FirstAsAbs == true)
            {
                doubleFirstValue = Math.Abs(doubleFirstValue);
            }

            // The second value defaults to zero, so a one-element values array is compared with 0;
            // e.g. Comparison ">" with values {-3.0} and FirstAsAbs true gives 3 > 0, which yields
            // TrueVisibility.
            double doubleSecondValue = 0d;
            flag = values.Length > 1 && (values[1] is double || values[1] is DataCell);
            if (flag == true)
            {
                flag = values[1] is double;
                if (flag == true)
                {
                    doubleSecondValue = (double)values[1];
                }
                else
                {
                    doubleSecondValue = ((DataCell)values[1]).Value;
                }

                // SecondAsAbs only applies when a numeric second value was supplied, since the
                // default zero needs no change.
                if (this.SecondAsAbs == true)
                {
                    doubleSecondValue = Math.Abs(doubleSecondValue);
                }
            }

            Visibility trueResult = this.TrueVisibility;
            Visibility falseResult = this.FalseVisibility;
            string stringComparison = this.Comparison;
            flag = stringComparison == null;
            if (flag == true)
            {
                return result;
            }

            // Maps each operator text to a case number for the switch below; the map is built anew
            // on every call.
            Dictionary<string, int> dictOfComparison = new Dictionary<string, int>(6);
            dictOfComparison.Add("=", 0);
            dictOfComparison.Add("!=", 1);
            dictOfComparison.Add("<", 2);
            dictOfComparison.Add("<=", 3);
            dictOfComparison.Add(">", 4);
            dictOfComparison.Add(">=", 5);
            int key;
            // An operator text not in the map leaves result at NullVisibility.
            flag = dictOfComparison.TryGetValue(stringComparison, out key);
            if (flag == true)
            {
                switch (key)
                {
                    case 0:
                        // This is exact double equality, so 0.1 + 0.2 against 0.3 compares
                        // unequal, and NaN on either side makes "=" false and "!=" true.
                        flag = doubleFirstValue == doubleSecondValue;
                        if (flag == true)
                        {
                            result = trueResult;
                        }
                        else
                        {
                            result = falseResult;
                        }

                        break;
                    case 1:
                        flag = doubleFirstValue != doubleSecondValue;
                        if (flag == true)
                        {
                            result = trueResult;
                        }
                        else
                        {
                            result = falseResult;
                        }

                        break;
                    case 2:
                        // If either value is NaN, every ordered comparison here and below is
                        // false, so "<", "<=", ">" and ">=" all give FalseVisibility.
                        flag = doubleFirstValue < doubleSecondValue;
                        if (flag == true)
                        {
                            result = trueResult;
                        }
                        else
                        {
                            result = falseResult;
                        }

                        break;
                    case 3:
                        flag = doubleFirstValue <= doubleSecondValue;
                        if (flag == true)
                        {
                            result = trueResult;
                        }
                        else
                        {
                            result = falseResult;
                        }

                        break;
                    case 4:
                        flag = doubleFirstValue > doubleSecondValue;
                        if (flag == true)
                        {
                            result = trueResult;
                        }
                        else
                        {
                            result = falseResult;
                        }

                        break;
                    case 5:
                        flag = doubleFirstValue >= doubleSecondValue;
                        if (flag == true)
                        {
                            result = trueResult;
                        }
                        else
                        {
                            result = falseResult;
                        }

                        break;
                    default:
                        result = this.NullVisibility;
                        break;
                }
            }

            return result;
        }

        public object[] ConvertBack(object value, Type[] targetTypes, object parameter, CultureInfo culture)
        {
            // A Visibility can't be turned back into the source numbers, so any write-back through
            // this converter throws.
            throw new NotSupportedException(BraveRex.Properties.Resources.NotSupported);
        }
    }
}
