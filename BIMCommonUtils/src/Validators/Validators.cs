using System;
using System.Globalization;
using System.Windows.Controls;
using BIMCommonUtils.Converters.Units;
using BIMCommonUtils.Texts;

namespace BIMCommonUtils.Validators
{
    /// <summary>
    /// Base of the rules that check an entered value; bounds are held in SI units and shown in the
    /// unit the settings hold for UnitDefinitionGroupName ("none": no unit).
    /// </summary>
    public abstract class BIMCommonValidationRule : ValidationRule
    {
        protected BIMCommonValidationRule()
        {
            ErrorMessage = string.Empty;
            UnitDefinitionGroupName = "none";
        }

        /// <summary>
        /// Replaces the rule's own message when not empty ({0}, {1}: the bounds).
        /// </summary>
        public string ErrorMessage { get; set; }

        public string UnitDefinitionGroupName { get; set; }

        public IAbstractSettings Settings { get; set; }

        /// <summary>
        /// A bound as shown in the message: with its unit when the settings hold the group.
        /// </summary>
        protected object DisplayBound(double value)
        {
            if (UnitDefinitionGroupName != "none" && Settings != null && UnitDefinitionGroupName != null
                && Settings.ListOfProperties.ContainsKey(UnitDefinitionGroupName))
                return UnitsHelper.GetDisplayWithUnit(value, Settings.ListOfProperties[UnitDefinitionGroupName]);
            return value;
        }

        protected ValidationResult Refuse(string message, params double[] bounds)
        {
            if (ErrorMessage != string.Empty)
                message = ErrorMessage;
            return new ValidationResult(false, string.Format(message, Array.ConvertAll(bounds, DisplayBound)));
        }
    }

    /// <summary>
    /// Accepts a value from MinimumValue to MaximumValue (within the comparison tolerance).
    /// </summary>
    public class RangeValidationRule : BIMCommonValidationRule
    {
        public double MinimumValue { get; set; }

        public double MaximumValue { get; set; }

        public override ValidationResult Validate(object value, CultureInfo cultureInfo)
        {
            double actual;
            try
            {
                actual = ValueConversionUtils.ParseValue(value, cultureInfo);
            }
            catch (Exception)
            {
                return Refuse(ValidationMessages.ValueOutOfRange, MinimumValue, MaximumValue);
            }
            return ValueConversionUtils.IsInRange(actual, MaximumValue, MinimumValue)
                ? ValidationResult.ValidResult
                : Refuse(ValidationMessages.ValueOutOfRange, MinimumValue, MaximumValue);
        }
    }

    /// <summary>
    /// Accepts a value greater than BottomValue, or equal to it when AcceptEqual.
    /// </summary>
    public class GtValueValidationRule : BIMCommonValidationRule
    {
        public double BottomValue { get; set; }

        public bool AcceptEqual { get; set; }

        public override ValidationResult Validate(object value, CultureInfo cultureInfo)
        {
            string message = AcceptEqual ? ValidationMessages.ValueNotGreaterOrEqual : ValidationMessages.ValueNotGreater;
            double actual;
            try
            {
                actual = ValueConversionUtils.ParseValue(value, cultureInfo);
            }
            catch (Exception)
            {
                return Refuse(message, BottomValue);
            }
            bool valid = ValueConversionUtils.ComplexGt(actual, BottomValue) || (AcceptEqual && ValueConversionUtils.ComplexEq(actual, BottomValue));
            return valid ? ValidationResult.ValidResult : Refuse(message, BottomValue);
        }
    }
}
