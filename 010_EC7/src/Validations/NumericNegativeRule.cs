/*
 * Accepts a single numeric value only if it is negative, or zero when IncludeZero is set; the text
 * goes through CheckSeparator before double.Parse.
 */
using System;
using System.Globalization;
using System.Windows.Controls;

namespace EC7.Validations
{
    public class NumericNegativeRule : BaseRule
    {
        /// <summary>
        /// When false, zero is rejected as positive; when true, zero passes.
        /// </summary>
        public bool IncludeZero { get; set; }

        public override ValidationResult GetValidate(object value, CultureInfo cultureInfo)
        {
            double number = 0;
            try
            {
                number = double.Parse(this.CheckSeparator(value.ToString()));
            }
            catch (Exception exception)
            {
                return new ValidationResult(false, string.Concat("This value is not a number ", exception.Message));
            }

            // NaN fails both comparisons, so it gets past this check and is rejected by the NaN
            // test below.
            if (number > 0 || (!this.IncludeZero && number >= 0))
            {
                return new ValidationResult(false, "Positive value is not valid!");
            }

            if (double.IsNaN(number))
            {
                return new ValidationResult(false, "This value is not a number");
            }

            return new ValidationResult(true, null);
        }
    }
}
