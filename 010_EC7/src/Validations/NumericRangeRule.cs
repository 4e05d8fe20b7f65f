namespace EC7.Validations
{
    using System;
    using System.Globalization;
    using System.Windows.Controls;

    /// <summary>
    /// Rule validation for number type
    /// </summary>
    public class NumericRangeRule : BaseRule
    {
        /// <summary>
        /// Gets or sets min value that it can be used to input
        /// </summary>
        public double Min { get; set; }

        /// <summary>
        /// Gets or sets max value that it can be used to input
        /// </summary>
        public double Max { get; set; }

        /// <summary>
        /// Override of main method
        /// To check correctness of input value
        /// </summary>
        /// <param name="value">input to validation</param>
        /// <param name="cultureInfo">culture property</param>
        /// <returns></returns>
        public override ValidationResult GetValidate(object value, CultureInfo cultureInfo)
        {
            double val = 0;
            try
            {
                // A null value throws here before Parse and is reported as a format error too.
                val = double.Parse(this.CheckSeparator(value.ToString()));
            }
            catch (Exception e)
            {
                // The parser's own exception text is appended after the resource text.
                return new ValidationResult(false, Properties.Resources.InputFormatError + e.Message);
            }

            // Both bounds are inclusive; with Min 0 and Max 10, 0 and 10 pass and 10.01 fails.
            // With neither set both are 0, so only 0 passes.
            if (val < this.Min || val > this.Max)
            {
                return new ValidationResult(false, Properties.Resources.MustBeMore + this.Min + Properties.Resources.AndLess + this.Max + Properties.Resources.MustBeMore1);
            }

            return new ValidationResult(true, null);
        }
    }
}
