using System;
using System.Globalization;
using System.Windows.Controls;

namespace EC7.Validations
{
    public class NumericPositiveRule : BaseRule
    {
        public bool IncludeZero { get; set; }

        public override ValidationResult GetValidate(object value, CultureInfo cultureInfo)
        {
            double num = 0;
            try
            {
                // A null value throws here and is reported as not a number.
                num = double.Parse(this.CheckSeparator(value.ToString()));
            }
            catch (Exception exception)
            {
                ValidationResult validationResult2 = new ValidationResult(false, string.Concat("This value is not a number ", exception.Message));
                return validationResult2;
            }

            // A negative value always fails; zero passes only when IncludeZero is true. The same
            // message covers a rejected zero.
            if (num < 0 || (!this.IncludeZero && num <= 0))
            {
                ValidationResult validationResult = new ValidationResult(false, "Negative value is not valid!");
                return validationResult;
            }

            // Comparisons with NaN are false, so NaN reaches this check after the sign test.
            if (double.IsNaN(num))
            {
                ValidationResult validationResult1 = new ValidationResult(false, "This value is not a number");
                return validationResult1;
            }

            ValidationResult validationResult3 = new ValidationResult(true, null);
            return validationResult3;
        }
    }
}
