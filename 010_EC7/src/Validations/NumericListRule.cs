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
            string[] strArrays;

            // An empty input counts as a valid empty list; a string of only spaces also yields no
            // entries and passes.
            if (value.ToString() == string.Empty)
            {
                return new ValidationResult(true, null);
            }

            try
            {
                string[] strArrays2 = new string[1];
                strArrays2[0] = " ";
                // Only spaces separate items, and repeated spaces produce no empty entries; tabs
                // stay inside an item and make it fail to parse.
                strArrays = value.ToString().Split(strArrays2, StringSplitOptions.RemoveEmptyEntries);
                for (int num = 0; num < strArrays.Length; num++)
                {
                    // One unparsable item rejects the whole list with the parser's message.
                    nums.Add(double.Parse(this.CheckSeparator(strArrays[num])));
                }
            }
            catch (Exception exception3)
            {
                return new ValidationResult(false, string.Concat("This input is not a valid list ", exception3.Message));
            }

            // NaN parses without throwing, so each item is checked separately.
            for (int num = 0; num < nums.Count; num++)
            {
                if (double.IsNaN(nums[num]))
                {
                    return new ValidationResult(false, "This value is not a number");
                }
            }

            return new ValidationResult(true, null);
        }
    }
}
