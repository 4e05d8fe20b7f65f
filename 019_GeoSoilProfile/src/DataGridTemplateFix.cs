/*
 * A DataGrid template column whose cells are combo boxes. When nothing is selected, the text is
 * blanked. A changed selection in an editing cell is written into the row's data model and
 * committed. An unchanged selection cancels the edit.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Data;

namespace GeoSoilProfile
{
    public class DataGridTemplateFix : DataGridTemplateColumn
    {
        // Generates cell when it's not selected
        protected override FrameworkElement GenerateElement(DataGridCell cell, object dataItem)
        {
            // The cell template's root must be a ComboBox, or this cast throws.
            ComboBox Box = (ComboBox)base.GenerateElement(cell, dataItem);
            if (Box.SelectedValue == null)
            {
                Box.Text = "";
            }
            return Box;
        }

        // Generates cell when it's selected
        protected override FrameworkElement GenerateEditingElement(DataGridCell cell, object dataItem)
        {
            base.GenerateEditingElement(cell, dataItem);
            ComboBox Box = (ComboBox)base.GenerateEditingElement(cell, dataItem);
            Box.SelectionChanged += ComboBox_SelectionChanged;
            // Tag carries the row item so the handler, which only gets the ComboBox, can reach the
            // model.
            Box.Tag = dataItem;
            return Box;
        }

        // Event handler
        public void ComboBox_SelectionChanged(Object sender, SelectionChangedEventArgs e)
        {
            ComboBox element = (e.OriginalSource as ComboBox);
            // The path of this SelectedItem binding names the model property read and written
            // below.
            BindingExpression exp = element.GetBindingExpression(Selector.SelectedItemProperty);
            if (element.SelectedValue == null)
            {
                element.Text = "";
                return;
            }
            if (element.Tag is GeoSoilDatabase.DB.GeoSoilDataModel)
            {
                GeoSoilDatabase.DB.GeoSoilDataModel item = (element.Tag as GeoSoilDatabase.DB.GeoSoilDataModel);
                // Both sides compare as strings; if they are equal the selection matches the
                // stored value, so nothing is written and the edit is cancelled.
                if (((item.GetStringValue((exp.ParentBinding.Path as PropertyPath).Path) as String) != element.SelectedValue as String))
                {
                    item.SetPropertyValue((exp.ParentBinding.Path as PropertyPath).Path, element.SelectedValue);
                    CommitEdit(sender as FrameworkElement);
                }
                else
                {
                    CancelCellEdit(sender as FrameworkElement, element.SelectedValue);
                }
            }
        }

        // CommitCellEdit
        public void CommitEdit(FrameworkElement element)
        {
            CommitCellEdit(element);
        }
    }
}
