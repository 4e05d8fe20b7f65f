/*
 * Makes a DataGrid template column act as a ComboBox column that writes each selection straight
 * into the row's GeoSoilDataModel. The editing ComboBox keeps its row item in Tag and reacts to
 * every selection change. The handler reads the property path from the SelectedItem binding, then
 * writes and commits, or cancels when nothing changed.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Data;
using GeoSoilDatabase.DB;

namespace GeoSoilProfile
{
    public class DataGridTemplateFix : DataGridTemplateColumn
    {
        protected override FrameworkElement GenerateElement(DataGridCell cell, object dataItem)
        {
            ComboBox element = (ComboBox)base.GenerateElement(cell, dataItem);
            // With no selected value, the box shows empty text instead of leftover text.
            if (element.SelectedValue == null)
            {
                element.Text = "";
            }
            return element;
        }

        protected override FrameworkElement GenerateEditingElement(DataGridCell cell, object dataItem)
        {
            base.GenerateEditingElement(cell, dataItem);
            ComboBox element = (ComboBox)base.GenerateEditingElement(cell, dataItem);
            element.SelectionChanged += new SelectionChangedEventHandler(this.ComboBox_SelectionChanged);
            // Tag carries the row so the selection handler can reach its model.
            element.Tag = dataItem;
            return element;
        }

        public void ComboBox_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            ComboBox originalSource = e.OriginalSource as ComboBox;
            BindingExpression bindingExpression = (BindingExpression)originalSource.GetBindingExpression(Selector.SelectedItemProperty);
            if (originalSource.SelectedValue == null)
            {
                originalSource.Text = "";
                return;
            }
            if (!(originalSource.Tag is GeoSoilDataModel))
            {
                return;
            }
            GeoSoilDataModel model = originalSource.Tag as GeoSoilDataModel;
            // The path of the SelectedItem binding is used as the property name passed to the
            // model.
            string path = bindingExpression.ParentBinding.Path.Path;
            // Compared as strings: if the model already holds "Clay" and "Clay" is picked, the
            // edit is cancelled rather than committed.
            if (model.GetStringValue(path) != (originalSource.SelectedValue as string))
            {
                model.SetPropertyValue(path, originalSource.SelectedValue);
                CommitCellEdit((FrameworkElement)sender);
            }
            else
            {
                CancelCellEdit((FrameworkElement)sender, originalSource.SelectedValue);
            }
        }

        /// <summary>
        /// Lets outside code commit through the protected CommitCellEdit.
        /// </summary>
        public void CommitEdit(FrameworkElement element)
        {
            CommitCellEdit(element);
        }
    }
}
