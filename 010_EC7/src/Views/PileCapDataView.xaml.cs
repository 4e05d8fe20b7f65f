/*
 * Code-behind for a WPF view that edits pile cap data. The constructor attaches a
 * horizontal-column layout logic to the pile-position viewer and wires the min and max text boxes
 * to RefreshPreview, which reads the view model's PileCapsGeneral and copies its limits into range
 * validators and their error messages. Other handlers pause validation through
 * BaseRule.FreezValidation while the data context is swapped, push the combo box's set type into
 * the view model, restore shown text after a failed binding, and reassign connector offsets when a
 * bound value reaches the target.
 */
using BIMCommonUtils.Controls;
using BIMCommonUtils.Converters.Units;
using BIMCommonUtils.Texts;
using BIMCommonUtils.Validators;
using EC7.Common;
using EC7.Common.Connectors;
using EC7.Enums;
using EC7.Models;
using EC7.Validations;
using EC7.ViewModels;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;

namespace EC7.Views
{
    /// <summary>
    /// Interaction logic for PileCapDataView.xaml
    /// </summary>
    public partial class PileCapDataView
    {
        public PileCapDataView()
        {
            InitializeComponent();
            // The layout measures from pi/2; the plan is drawn unrotated, x along the cap's L as on
            // the geometry page, as the horizontal-column viewer draws it.
            positionOfPiles.Logic = new PositionOfPilesLayoutLogic(ViewerTypeEnum.HorizontalColumn);

            // A change in any one of these boxes resets the limits and messages of all the
            // validators, not only the one for the edited box.
            a1Min.TextChanged += RefreshPreview;
            a2Min.TextChanged += RefreshPreview;
            n1Min.TextChanged += RefreshPreview;
            n2Min.TextChanged += RefreshPreview;

            a1Max.TextChanged += RefreshPreview;
            a2Max.TextChanged += RefreshPreview;
            n1Max.TextChanged += RefreshPreview;
            n2Max.TextChanged += RefreshPreview;

            a3Min.TextChanged += RefreshPreview;
            a4Min.TextChanged += RefreshPreview;

            nMin.TextChanged += RefreshPreview;
            nMax.TextChanged += RefreshPreview;
        }

        #region control settings

        /// <summary>
        /// Supplies the NoUnitInt unit setting used to format the limits in error messages.
        /// </summary>
        Settings _settings = new Settings();

        #endregion

        #region control methods

        private void RefreshPreview(object sender, TextChangedEventArgs e)
        {
            // Until a PileCapDataViewModel is the DataContext, the cast yields null and the
            // refresh is skipped.
            var viewModel = this.DataContext as PileCapDataViewModel;
            if (viewModel != null)
            {
                SetMinMaxPreview(viewModel.PCG);
            }
        }

        private void SetMinMaxPreview(PileCapsGeneral pcg)
        {
            // Limits are read from the model on each call, so they follow any model changes made
            // since the last refresh.
            A1RangeValidator.MinimumValue = pcg.A1.MinValue;
            A1RangeValidator.MaximumValue = pcg.A1.MaxValue;

            A2RangeValidator.MinimumValue = pcg.A2.MinValue;
            A2RangeValidator.MaximumValue = pcg.A2.MaxValue;

            A3RangeValidator.MinimumValue = pcg.A3.MinValue;
            A3RangeValidator.MaximumValue = pcg.A3.MaxValue;

            A4RangeValidator.MinimumValue = pcg.A4.MinValue;
            A4RangeValidator.MaximumValue = pcg.A4.MaxValue;

            N1RangeValidator.MinimumValue = pcg.N1.MinValue;
            N1RangeValidator.MaximumValue = pcg.N1.MaxValue;

            N2RangeValidator.MinimumValue = pcg.N2.MinValue;
            N2RangeValidator.MaximumValue = pcg.N2.MaxValue;

            // N gets fixed bounds of 1 to 1000, and no error message is set for it here.
            NRangeValidator.MinimumValue = 1;
            NRangeValidator.MaximumValue = 1000;

            // The min and max are each formatted with NoUnitInt and passed as the two arguments of
            // ValidationMessages.ValueOutOfRange.
            A1RangeValidator.ErrorMessage = string.Format(ValidationMessages.ValueOutOfRange, UnitsHelper.GetDisplay(pcg.A1.MinValue, _settings.NoUnitInt).ToString(), UnitsHelper.GetDisplay(pcg.A1.MaxValue, _settings.NoUnitInt).ToString());
            A2RangeValidator.ErrorMessage = string.Format(ValidationMessages.ValueOutOfRange, UnitsHelper.GetDisplay(pcg.A2.MinValue, _settings.NoUnitInt).ToString(), UnitsHelper.GetDisplay(pcg.A2.MaxValue, _settings.NoUnitInt).ToString());
            A3RangeValidator.ErrorMessage = string.Format(ValidationMessages.ValueOutOfRange, UnitsHelper.GetDisplay(pcg.A3.MinValue, _settings.NoUnitInt).ToString(), UnitsHelper.GetDisplay(pcg.A3.MaxValue, _settings.NoUnitInt).ToString());
            A4RangeValidator.ErrorMessage = string.Format(ValidationMessages.ValueOutOfRange, UnitsHelper.GetDisplay(pcg.A4.MinValue, _settings.NoUnitInt).ToString(), UnitsHelper.GetDisplay(pcg.A4.MaxValue, _settings.NoUnitInt).ToString());

            N1RangeValidator.ErrorMessage = string.Format(ValidationMessages.ValueOutOfRange, UnitsHelper.GetDisplay(pcg.N1.MinValue, _settings.NoUnitInt).ToString(), UnitsHelper.GetDisplay(pcg.N1.MaxValue, _settings.NoUnitInt).ToString());
            N2RangeValidator.ErrorMessage = string.Format(ValidationMessages.ValueOutOfRange, UnitsHelper.GetDisplay(pcg.N2.MinValue, _settings.NoUnitInt).ToString(), UnitsHelper.GetDisplay(pcg.N2.MaxValue, _settings.NoUnitInt).ToString());
        }

        #endregion


        private void PileRadiusTextBox_LostFocus(object sender, RoutedEventArgs e)
        {
            var value = sender as BIMTextBox;
            if (value == null) return;

            var bindingExpr = value.GetBindingExpression(BIMTextBox.TextProperty);
            if (bindingExpr != null)
            {
                // UpdateTarget overwrites the rejected text with the value the source still holds,
                // so leaving a box after an invalid entry shows the last accepted value again.
                if (bindingExpr.HasError)
                {
                    bindingExpr.UpdateTarget();
                }
            }
        }


        private void PileCapDataView_DataContextChanged(object sender, System.Windows.DependencyPropertyChangedEventArgs e)
        {
            // Validation is frozen as soon as the context changes. If the control is already
            // loaded, a dispatcher callback at Loaded priority unfreezes it once the queued
            // binding work has run. Otherwise UserControl_Loaded unfreezes it.
            BaseRule.FreezValidation = true;
            if (IsLoaded)
            {
                Dispatcher.BeginInvoke(new System.Action(() => BaseRule.FreezValidation = false), System.Windows.Threading.DispatcherPriority.Loaded);
            }
        }

        private void UserControl_Loaded(object sender, RoutedEventArgs e)
        {
            // Ends the freeze set before the first load, so rules run from here on.
            BaseRule.FreezValidation = false;
        }


        private void comboBoxUklad_Loaded(object sender, RoutedEventArgs e)
        {
        }

        private void comboBoxUklad_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            var viewModel = this.DataContext as PileCapDataViewModel;
            if (viewModel != null)
            {
                // The selected index is cast straight to PileSetTypeEnum, so the combo box items
                // must keep the enum's order. With no selection, the index is -1 and is cast as
                // well.
                viewModel.PCG.SetType = (PileSetTypeEnum)(sender as ComboBox).SelectedIndex;
            }
        }

        private void comboBoxx_Loaded(object sender, RoutedEventArgs e)
        {
            InvalidateMethods();
        }

        private void comboBoxx_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            InvalidateMethods();
        }

        void InvalidateMethods()
        {
            if (comboBoxx.IsLoaded)
            {
                var selectedIndex = comboBoxx.SelectedIndex;
            }
        }

        private void typeTextBox_TargetUpdated(object sender, DataTransferEventArgs e)
        {
            // Acts only when the viewer's context is PileCapsData whose ConnectionType is a
            // ConnectorType.
            if (positionOfPiles.DataContext is PileCapsData connection)
            {
                if (connection.ConnectionType is ConnectorType connectorType)
                {
                    // Assigning each offset its own value runs the Ex and Ez setters again after
                    // the type text updates.
                    connectorType.Ex = connectorType.Ex;
                    connectorType.Ez = connectorType.Ez;
                }
            }
        }

        private void buttonActivateAllConnectors_Click(object sender, RoutedEventArgs e)
        {
            // Forwards to the pile-position control, which carries out the activation of all
            // connectors.
            positionOfPiles.ActivateAllConnectors();
        }
    }
}
