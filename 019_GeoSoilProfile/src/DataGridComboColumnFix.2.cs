/*
 * A DataGrid combo-box column that writes the chosen ComboBox value straight into the row's data
 * model as soon as the selection changes, then ends the cell edit. GenerateEditingElement attaches
 * the selection handler to each editing ComboBox and stores the row item in its Tag. The handler
 * later reads that Tag back, along with the SelectedItem binding's path, to know which object and
 * property to update.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Data;

namespace GeoSoilProfile
{
    /// <summary>
    /// DataGrid列(关联ComboBox)绑定值更新问题修复
    /// </summary>
    public class DataGridComboColumnFix : System.Windows.Controls.DataGridComboBoxColumn
    {
        #region 定义类
        /// <summary>
        /// 构造函数
        /// </summary>
        public DataGridComboColumnFix()
            : base()
        { }
        #endregion

        #region 重写DataGrid模块
        /// <summary>
        /// 选择ComboBox选项，DataGrid值修改
        /// </summary>
        protected override FrameworkElement GenerateEditingElement(System.Windows.Controls.DataGridCell cell, object dataItem)
        {
            ComboBox cb = (ComboBox)base.GenerateEditingElement(cell, dataItem);
            cb.SelectionChanged += new SelectionChangedEventHandler(ComboBox_SelectionChanged);
            // The handler only receives the ComboBox, so the row item rides along in Tag to reach
            // the model without looking up the cell.
            cb.Tag = dataItem;
            return cb;
        }

        /// <summary>
        /// 选项变更，同时变动绑定属性值
        /// </summary>
        public void ComboBox_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            ComboBox combobox = e.OriginalSource as ComboBox;
            var binding = combobox.GetBindingExpression(Selector.SelectedItemProperty);
            if (null != combobox.SelectedValue && combobox.Tag is GeoSoilDatabase.DB.GeoSoilDataModel)
            {
                GeoSoilDatabase.DB.GeoSoilDataModel datamodel = combobox.Tag as GeoSoilDatabase.DB.GeoSoilDataModel;

                // The property name is the path of the ComboBox's SelectedItem Binding, so this
                // column expects its selection bound through a plain Binding.
                string propertyname = ((Binding)binding.ParentBinding).Path.Path;
                //先判定值是否变动，变动则更新值
                if ((string)datamodel.GetStringValue(propertyname) != combobox.SelectedValue as string)
                {
                    // Values are compared as strings; only a real change is written to the model
                    // and committed.
                    datamodel.SetPropertyValue(propertyname, combobox.SelectedValue);
                    CommitCellEdit((FrameworkElement)sender);
                }
                else
                {
                    // An unchanged selection ends the edit by cancelling rather than committing.
                    CancelCellEdit((FrameworkElement)sender, combobox.SelectedValue);
                }
            }
        }
        #endregion
    }
}
