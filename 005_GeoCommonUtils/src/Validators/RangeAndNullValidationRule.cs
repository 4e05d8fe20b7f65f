using System;
using System.Windows.Controls;
using System.Globalization;
using System.Windows;
using System.Xml.Linq;
using BIMCommonUtils;
using BIMCommonUtils.Validators;
using BIMCommonUtils.Texts;
using BIMCommonUtils.Converters.Units;

namespace GeoCommonUtils.Validators
{
    /// <summary>
    /// Class for validation input in measure-entry textBox
    /// </summary>
    public class RangeAndNullValidationRule : BIMCommonValidationRule
    {
        // The value of minimum, value of maximum, displayed value of minimum und displayed value of maximum
        private double minimumValue = -1d;
        private double maximumValue = -1d;
        private double displayMinimumValue = -1d;
        private double displayMaximumValue = -1d;

        public RangeAndNullValidationRule()
        {
            // New rules are active until Enabled is set to false.
            Enabled = true;
        }

        public double MinimumValue // The value of minimum
        {
            get { return minimumValue; }
            set
            {
                // Setting the minimum also resets the displayed minimum, so set
                // DisplayMinimumValue after MinimumValue, or the display value is overwritten.
                minimumValue = value;
                displayMinimumValue = minimumValue;
            }
        }

        public double MaximumValue // The value of maximum
        {
            get { return maximumValue; }
            set
            {
                // Setting the maximum also resets the displayed maximum, so set
                // DisplayMaximumValue after MaximumValue, or the display value is overwritten.
                maximumValue = value;
                displayMaximumValue = maximumValue;
            }
        }
        public double DisplayMinimumValue // The displayed value of minimum
        {
            get { return displayMinimumValue; }
            set
            {
                displayMinimumValue = value;
            }
        }

        public double DisplayMaximumValue // The displayed value of maximum
        {
            get { return displayMaximumValue; }
            set
            {
                displayMaximumValue = value;
            }
        }
        public bool Enabled { get; set; } // Enabled or disabled

        /// <summary>
        /// Validation method which checks that the value lies within the range of minimum and maximum
        /// </summary>
        /// <param name="value">Current measurement value</param>
        /// <param name="cultureInfo"> </param> 
        /// <returns>Result of validation</returns>
        public override ValidationResult Validate(object value, CultureInfo cultureInfo)
        {
            ValidationResult result = new ValidationResult(true, null);

            //if Enabled is false, then does not return RuleResult
            if (!Enabled)
                return result;

            try
            {
                // An unset binding value has nothing to check yet, so it passes.
                if (value == DependencyProperty.UnsetValue)
                    return result;

                //check is parametr null or not
                if (value == null)
                    return result;

                var deltaInDoubleComparsion = BIMCommonUtils.Constants.DoublePrecissionDeltaInDoubleComparsion;
                //check range of values and delta used where the value has double preccission type
                var actualValue = ValueConversionUtils.ParseValue(value, cultureInfo);

                // A value outside the range by less than the delta still passes, so a bound that
                // picked up rounding error in parsing or unit conversion is not rejected; for
                // example, with a maximum of 3 and a delta larger than 1e-9, the value 3.000000001
                // is accepted.
                if ((actualValue < MinimumValue && Math.Abs(actualValue - MinimumValue) >= deltaInDoubleComparsion)
                    || (actualValue > MaximumValue && Math.Abs(actualValue - MaximumValue) >= deltaInDoubleComparsion))
                {
                    var message = ValidationMessages.ValueOutOfRange;
                    // A configured error message replaces the default one; either message may use
                    // {0} for the minimum and {1} for the maximum.
                    if (this.ErrorMessage != string.Empty)
                        message = this.ErrorMessage;

                    if (this.UnitDefinitionGroupName == "none") //if the unit definition group name is equal to "none", so the units are not displayed
                    {
                        message = string.Format(
                                                message,
                                                DisplayMinimumValue,
                                                DisplayMaximumValue);
                    }
                    else if (this.Settings.ListOfProperties.ContainsKey(UnitDefinitionGroupName))
                    {
                        XElement unitDefinition = this.Settings.ListOfProperties[UnitDefinitionGroupName];
                        message = string.Format(
                                                message,
                                                UnitsHelper.GetDisplayWithUnit(DisplayMinimumValue, unitDefinition),
                                                UnitsHelper.GetDisplayWithUnit(DisplayMaximumValue, unitDefinition));
                    }
                    else
                    {
                        message = string.Format(
                                                message,
                                                DisplayMinimumValue,
                                                DisplayMaximumValue);
                    }

                    result = new ValidationResult(false, message);
                }
                return result;
            }
            catch
            {
                // Any failure, including a value that cannot be parsed, makes the input invalid
                // with no message rather than letting the exception reach the binding.
                return new ValidationResult(false, null);
            }
        }
    }
}
