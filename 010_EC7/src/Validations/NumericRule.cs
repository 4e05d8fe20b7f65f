/*
 * Accepts any value whose text, after CheckSeparator, parses as a double other than NaN; parse
 * errors return a failed result carrying the exception message.
 */
using System;
using System.Globalization;
using System.Windows.Controls;

namespace EC7.Validations
{
    public class NumericRule : BaseRule
    {
        public override ValidationResult GetValidate(object value, CultureInfo cultureInfo)
        {
            double number;
            number = 0;
            try
            {
                number = double.Parse(this.CheckSeparator(value.ToString()));
            }
            catch (Exception exception)
            {
                return new ValidationResult(false, string.Concat("This value is not a number ", exception.Message));
            }
            // A string that parses to NaN raises no exception, so it is rejected here.
            if (double.IsNaN(number))
            {
                return new ValidationResult(false, "This value is not a number");
            }
            else
            {
                return new ValidationResult(true, null);
            }
        }
    }
}
