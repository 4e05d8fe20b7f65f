/*
 * Code-behind for a WPF control that edits reinforcement parameters. The constructor registers MPa
 * for the stress unit group before the XAML is loaded, then disables the material list in demo
 * mode. A helper configures two validation rules: one requires a length above zero, the other a
 * length from 0 to 1000. Event handlers refresh text boxes whose bindings load in error, and let
 * an already selected combo box item be picked again.
 */
#region Using Directives

using System.Windows.Markup;
using BIMCommonUtils.Controls;
using BIMCommonUtils.Converters.Units;
using BIMCommonUtils.Validators;
using EC7.ViewModels;
using System.CodeDom.Compiler;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Controls.Primitives;
using System.Windows.Media.Animation;

#endregion

namespace EC7.Views
{
    /// <summary>
    /// Interaction logic for ReinforcementParametersView.xaml
    /// </summary>
    public partial class ReinforcementParametersView : UserControl
    {
        RobotUnitSettings RobotUnitSettings;
        public ReinforcementParametersView()
        {
            RobotUnitSettings = new RobotUnitSettings();
            // Registers MPa for the stress unit group, using the given factor and count.
            RobotUnitSettings.SetRobotUnit(UnitSettings.RobotStressUnitGroupName, UnitSettings.MPa, 0.001, 2);
            InitializeComponent();
            MaterialList.IsEnabled = !BraveRex.Workspace.IsEC7DemoMode;
        }

        private void UserInputValidator(GtValueValidationRule anRoMinValueValidationRule, RangeValidationRule aRoMaxValueValidationRule, UnitSettings aReinforcementUnitSettings)
        {
            // With BottomValue 0 and AcceptEqual false, an input of 0 fails and 0.1 passes.
            anRoMinValueValidationRule.BottomValue = 0;
            anRoMinValueValidationRule.AcceptEqual = false;
            anRoMinValueValidationRule.UnitDefinitionGroupName =
            BIMCommonUtils.Converters.Units.GroupsEnum.Length.ToString();
            anRoMinValueValidationRule.Settings = new Settings();
            string RoMinErrorMessage = "";
            // The error message shows the zero bound in the current standalone length unit.
            RoMinErrorMessage = string.Format(Messages.RoMin_min_value, UnitsHelper.GetDisplayWithUnit(0, aReinforcementUnitSettings.StandaloneLengthUnit));
            anRoMinValueValidationRule.ErrorMessage = RoMinErrorMessage;
            string RoMaxErrorMessage = string.Format(Messages.RoMin_max_value,
                UnitsHelper.GetDisplayWithUnit(0, aReinforcementUnitSettings.StandaloneLengthUnit),
                UnitsHelper.GetDisplayWithUnit(1000, aReinforcementUnitSettings.StandaloneLengthUnit));
            // Sets a length range of 0 to 1000, and a message that shows both bounds with units.
            Utils.SetUpValidation(aRoMaxValueValidationRule, BIMCommonUtils.Converters.Units.GroupsEnum.Length.ToString(), 0, 1000, RoMaxErrorMessage);
        }

        private void RoTextBox_Loaded(object sender, RoutedEventArgs e)
        {
            var textBox = sender as BIMTextBox;
            if (textBox == null)
                return;
            var binding = textBox.GetBindingExpression(TextBox.TextProperty);
            if (binding != null && binding.HasError)
            {
                // Pushes the source value back into the text, which replaces text that failed
                // validation when the box loaded.
                binding.UpdateTarget();
            }
        }

        private void AlwaysVisibleComboboxItems_UWPClick(object sender, MouseButtonEventArgs e)
        {
            ComboBoxItem ListBoxMinDrawingScale = sender as ComboBoxItem;
            if (ListBoxMinDrawingScale == null)
                return;
            // Clearing the selection and setting it again drops and reapplies it, so picking the
            // current item again still counts as a selection.
            if (ListBoxMinDrawingScale.IsSelected == true)
            {
                ListBoxMinDrawingScale.IsSelected = false;
                ListBoxMinDrawingScale.IsSelected = true;
            }
        }
    }
}
