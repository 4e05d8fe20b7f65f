/*
 * Checks that a text value is a space-separated list of numbers: empty text passes, each token
 * goes through CheckSeparator and double.Parse, and the first failure yields a failed WPF
 * ValidationResult.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Windows.Controls;

namespace EC7.Validations
{
    public class NumericListRule : BaseRule
    {
        public override ValidationResult GetValidate(object value, CultureInfo cultureInfo)
        {
            List<double> nums = new List<double>();
            string[] items;

            if (value.ToString() == string.Empty)
            {
                return new ValidationResult(true, null);
            }

            try
            {
                string[] separators = new string[1];
                separators[0] = " ";
                // RemoveEmptyEntries drops runs of spaces, so "1  2 3" gives three items, not
                // four.
                items = value.ToString().Split(separators, StringSplitOptions.RemoveEmptyEntries);
                for (int i = 0; i < items.Length; i++)
                {
                    nums.Add(double.Parse(this.CheckSeparator(items[i])));
                }
            }
            catch (Exception exception)
            {
                // Any parse exception ends validation at once, with its message appended to the
                // error text.
                return new ValidationResult(false, string.Concat("This input is not a valid list ", exception.Message));
            }

            for (int i = 0; i < nums.Count; i++)
            {
                // A parsed NaN does not throw, so it is caught here instead.
                if (double.IsNaN(nums[i]))
                {
                    return new ValidationResult(false, "This value is not a number");
                }
            }

            return new ValidationResult(true, null);
        }
    }
}
