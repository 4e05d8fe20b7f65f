/*
 * Checks a number against optional bounds, where NaN turns a bound off; an empty string means it
 * passes.
 */
using System;
namespace EC7.Validations
{
    public class CustomRule : CustomRuleBase
    {
        public double Min { get; set; }

        public double Max { get; set; }

        public override string Validation(double value)
        {
            // Values equal to a bound pass.
            if (!Double.IsNaN(Max) && value > Max)
                return Entity.d("345");

            if (Double.IsNaN(Min))
                return String.Empty;

            if (value < Min)
                return Entity.d("234");

            return String.Empty;
        }
    }
}
