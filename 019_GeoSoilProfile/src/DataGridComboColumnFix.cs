/*
 * Extends the DataGrid combo-box column so that each selection change is written straight into the
 * row's GeoSoilDataModel and the cell edit is committed, or cancelled when the value did not
 * change. GenerateEditingElement puts the row item on the editor's Tag, and the handler reads the
 * property path from the editor's SelectedItem binding.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Data;
using GeoSoilDatabase.DB;

namespace GeoSoilProfile
{
    public class DataGridComboColumnFix : DataGridComboBoxColumn
    {
        protected override FrameworkElement GenerateEditingElement(DataGridCell cell, object dataItem)
        {
            ComboBox editor = (ComboBox)base.GenerateEditingElement(cell, dataItem);
            // Tag carries the row item so the handler can reach the model without the binding.
            editor.Tag = dataItem;
            editor.SelectionChanged += ComboBox_SelectionChanged;
            return editor;
        }

        public void ComboBox_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            ComboBox comboBox = e.OriginalSource as ComboBox;
            BindingExpression expression = comboBox.GetBindingExpression(Selector.SelectedItemProperty);
            if (comboBox.SelectedValue != null && comboBox.Tag is GeoSoilDataModel) 
            {
                GeoSoilDataModel dataModel = comboBox.Tag as GeoSoilDataModel;
                // Picking the value the model already holds goes to the cancel branch, so no write
                // or commit occurs.
                if (dataModel.GetStringValue(expression.ParentBinding.Path.Path) != comboBox.SelectedValue as string)
                {
                    dataModel.SetPropertyValue(expression.ParentBinding.Path.Path, comboBox.SelectedValue);
                    this.CommitCellEdit((FrameworkElement)sender);
                }
                else
                {
                    this.CancelCellEdit((FrameworkElement)sender, comboBox.SelectedValue);
                }
            }
        }
    }
}
