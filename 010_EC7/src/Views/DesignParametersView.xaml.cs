/*
 * Code-behind for a WPF user control that edits design parameters through a
 * DesignParametersViewModel taken from its DataContext. The constructor sets up unit settings
 * before the XAML is loaded. Event handlers re-fire selection on a clicked combo box item, set a
 * view-model flag from the passive text, and reset a text box from its source when its binding
 * holds an error.
 */
using System.Windows.Controls;
using BIMCommonUtils.Converters.Units;
using BIMCommonUtils.Controls;
using BIMCommonUtils.Validators;
using System.Windows;
using EC7.ViewModels;
using System.Windows.Input;

namespace EC7.Views
{
    public partial class DesignParametersView : UserControl
    {
        private RobotUnitSettings _robotUnitSetting = new RobotUnitSettings();

        public DesignParametersView()
        {
            // Runs before InitializeComponent, so the unit setting is already in place while the
            // XAML tree is built.
            _robotUnitSetting.SetRobotUnit("LENGTH", "CENTIMETER", 0.001, 2);
            InitializeComponent();
        }

        private void ResetValidationRule(GtValueValidationRule forceValidationRule, RangeValidationRule bottomValueValidationRule, UnitSettings unitSettings)
        {
            forceValidationRule.BottomValue = 0;
            // Setting AcceptEqual to false with BottomValue 0 means the value must be strictly
            // greater than zero.
            forceValidationRule.AcceptEqual = false;
            forceValidationRule.UnitDefinitionGroupName = GroupsEnum.LENGTH.ToString();
            forceValidationRule.Settings = new Settings();
            var msg = string.Format("", UnitsHelper.GetDisplayWithUnit(0, unitSettings.StandaloneLengthUnit));
            forceValidationRule.ErrorMessage = msg;
            msg = string.Format("", UnitsHelper.GetDisplayWithUnit(0, unitSettings.StandaloneLengthUnit), UnitsHelper.GetDisplayWithUnit(1000, unitSettings.StandaloneLengthUnit));
            // The bottom value is limited to the range 0 to 1000 in the length group.
            Utils.SetUpValidation(bottomValueValidationRule, GroupsEnum.LENGTH.ToString(), 0, 1000, msg);
        }

        private void RadioButtonPreview(object sender, MouseButtonEventArgs e)
        {
            ComboBoxItem cbox = sender as ComboBoxItem;
            if (cbox == null)
            {
                return;
            }
            // Deselecting and then reselecting an already chosen item makes selection
            // notifications fire again, even though the choice stays the same.
            if (cbox.IsSelected)
            {
                cbox.IsSelected = false;
                cbox.IsSelected = true;
            }
        }

        private void PassiveOfTextBox_OnTextChanged(object sender, TextChangedEventArgs e)
        {
            double val;
            var vm = this.DataContext as DesignParametersViewModel;
            if (vm == null)
            {
                return;
            }
            var strText = ((TextBox)sender).Text;
            // Text that does not parse leaves the flag unchanged; "0.5" sets it to true and "1"
            // sets it to false.
            if(double.TryParse(strText, out val))
            {
                vm.IsHSoilLess1m = (val < 1.0);
            }
        }

        private void TextBox_LostFocus(object sender, RoutedEventArgs e)
        {
            var textBox = sender as BIMTextBox;
            var bindingExpression = textBox?.GetBindingExpression(TextBox.TextProperty);
            // A valid binding keeps the typed text, and a sender that is not a BIMTextBox does
            // nothing. Otherwise UpdateTarget rewrites the text from the bound source, discarding
            // the invalid input.
            if (bindingExpression != null && bindingExpression.HasError == false)
            {
                return;
            }
            bindingExpression?.UpdateTarget();
        }
    }
}
