/*
 * Prepares a range validation rule with fresh standalone unit settings, a unit group name and a
 * validation step; overloads also set the bounds or an error message, the message overload reusing
 * the bounds one.
 */
namespace EC7
{
    public class Utils
    {
        public static void SetUpValidation(BIMCommonUtils.Validators.RangeValidationRule rule, string unit, double min, double max)
        {
            rule.Settings = new BIMCommonUtils.Converters.Units.StandaloneUnitsSettings();
            rule.MinimumValue = min;
            rule.MaximumValue = max;
            rule.UnitDefinitionGroupName = unit;
            // The rule runs after the binding's converter, so it checks the converted value rather
            // than the raw text.
            rule.ValidationStep = System.Windows.Controls.ValidationStep.ConvertedProposedValue;
        }

        public static void SetUpValidation(BIMCommonUtils.Validators.RangeValidationRule rule, string unit, double min, double max, string message)
        {
            SetUpValidation(rule, unit, min, max);
            rule.ErrorMessage = message;
        }

        /// <summary>
        /// Leaves the rule's existing minimum and maximum unchanged.
        /// </summary>
        public static void SetUpValidation(BIMCommonUtils.Validators.RangeValidationRule rule, string unit)
        {
            rule.Settings = new BIMCommonUtils.Converters.Units.StandaloneUnitsSettings();
            rule.UnitDefinitionGroupName = unit;
            rule.ValidationStep = System.Windows.Controls.ValidationStep.ConvertedProposedValue;
        }
    }
}
