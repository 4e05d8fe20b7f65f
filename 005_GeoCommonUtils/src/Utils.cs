/*
 * Shows error dialogs titled with the application name, and sets up range validation rules to
 * check values in a given unit group. Each SetUpValidation overload gives the rule a new
 * RobotUnitSettings and sets its ValidationStep to ConvertedProposedValue. The overloads without
 * min and max leave any existing bounds untouched.
 */
using System.Windows;
using System.Windows.Controls;
using GeoCommonUtils.Validators;
using BIMCommonUtils.Validators;
using BIMCommonUtils.Converters.Units;

namespace GeoCommonUtils
{
    public class Utils : BIMCommonUtils.Utils
    {
        #region Error Messages

        /// <summary>
        /// Show error message box (error icon) for a given error
        /// </summary>
        public static void ShowErrorMessageBox( string error )
        {
            MessageBox.Show( error, Resources.CommonStrings.ApplicationName, MessageBoxButton.OK, MessageBoxImage.Error );
        }

        public static void ReportFileMissing( string reportName )
        {
            // The resource string is a format whose placeholder takes reportName, and the result
            // is shown through ShowErrorMessageBox.
            ShowErrorMessageBox( string.Format( Resources.CommonStrings.ReportFileMissing, reportName ) );
        }

        #endregion

        #region Validation Rule Utils

        /// <summary>
        /// Set up range validation rule
        /// </summary>
        public static void SetUpValidation( RangeValidationRule rule, string unit, double min, double max )
        {
            rule.Settings = new RobotUnitSettings();
            rule.MinimumValue = min;
            rule.MaximumValue = max;
            rule.UnitDefinitionGroupName = unit;
            // ConvertedProposedValue makes the rule run on the value after the binding converter,
            // not on the raw text.
            rule.ValidationStep = ValidationStep.ConvertedProposedValue;
        }

        /// <summary>
        /// Does the same steps as the overload above, for the RangeAndNullValidationRule type.
        /// </summary>
        public static void SetUpValidation( GeoCommonUtils.Validators.RangeAndNullValidationRule rule, string unit, double min, double max )
        {
            rule.Settings = new RobotUnitSettings();
            rule.MinimumValue = min;
            rule.MaximumValue = max;
            rule.UnitDefinitionGroupName = unit;
            rule.ValidationStep = ValidationStep.ConvertedProposedValue;
        }

        /// <summary>
        /// Set up validation rule
        /// </summary>
        public static void SetUpValidation( RangeValidationRule rule, string unit )
        {
            // No bounds are set here, so MinimumValue and MaximumValue keep whatever values the
            // rule already has.
            rule.Settings = new RobotUnitSettings();
            rule.UnitDefinitionGroupName = unit;
            rule.ValidationStep = ValidationStep.ConvertedProposedValue;
        }

        public static void SetUpValidation( GeoCommonUtils.Validators.RangeAndNullValidationRule rule, string unit )
        {
            rule.Settings = new RobotUnitSettings();
            rule.UnitDefinitionGroupName = unit;
            rule.ValidationStep = ValidationStep.ConvertedProposedValue;
        }

        #endregion
    }
}
