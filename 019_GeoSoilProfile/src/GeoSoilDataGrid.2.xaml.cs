/*
 * Mirrors a bindable column collection into the soilsLocalBase grid and tunes how the grid reacts
 * to mouse clicks and combo-box edits. Adds and replacements in DataGridColumns push columns into
 * the grid, while removals and replacements pull them out. Setting IsClearingColumns to true
 * strips every grid column that the collection does not hold. A click on an editable cell focuses
 * the cell and selects its row without starting an edit. A combo-box choice is written back to the
 * row's GeoSoilDataModel through the property named by its binding path.
 */
using GeoSoilDatabase;
using GeoSoilDatabase.DB;
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Linq;
using System.Windows.Input;
using System.Collections.ObjectModel;
using System.Collections.Specialized;
using System.Windows.Media;

namespace GeoSoilProfile
{
    public partial class GeoSoilDataGrid : UserControl
    {
        private bool _IsClearingColumns = false;
        private ObservableCollection<DataGridColumn> _DataGridColumns;
        CommandReference _OpenIDFileCommand;

        /// <summary>
        /// Only a change from false to true clears columns, so setting true twice clears once, and
        /// setting false never restores removed columns.
        /// </summary>
        public bool IsClearingColumns
        {
            get { return _IsClearingColumns; }
            set
            {
                if (value == _IsClearingColumns) return;
                _IsClearingColumns = value;
                if (_IsClearingColumns == true) ClearColumns();
            }
        }

        /// <summary>
        /// Created lazily with the change handler attached, so mirroring into the grid starts with
        /// the first access.
        /// </summary>
        public ObservableCollection<DataGridColumn> DataGridColumns
        {
            get
            {
                if (_DataGridColumns == null)
                {
                    _DataGridColumns = new ObservableCollection<DataGridColumn>();
                    _DataGridColumns.CollectionChanged += DataGridColumnsCollectionChanged;
                }
                return _DataGridColumns;
            }
        }

        /// <summary>
        /// Two separate switches let Replace run both branches, adding the new columns before
        /// removing the old ones. A Reset action matches neither, so the grid's columns stay as
        /// they are.
        /// </summary>
        private void DataGridColumnsCollectionChanged(object sender, NotifyCollectionChangedEventArgs e)
        {
            switch (e.Action)
            {
                case NotifyCollectionChangedAction.Add:
                case NotifyCollectionChangedAction.Replace:
                    foreach (var column in e.NewItems.OfType<DataGridColumn>())
                    {
                        soilsLocalBase.Columns.Add(column);
                    }
                    break;
            }
            switch (e.Action)
            {
                case NotifyCollectionChangedAction.Remove:
                case NotifyCollectionChangedAction.Replace:
                    foreach (var column in e.OldItems.OfType<DataGridColumn>())
                    {
                        soilsLocalBase.Columns.Remove(column);
                    }
                    break;
            }
        }

        void ClearColumns()
        {
            // Copied to an array first, because removing from Columns while enumerating it would
            // invalidate the enumerator.
            var arrayColumns = soilsLocalBase.Columns.ToArray();
            foreach (var column in arrayColumns)
            {
                // Columns that came through DataGridColumns are kept, and only the others are
                // removed.
                if (DataGridColumns.Contains(column)) continue;
                soilsLocalBase.Columns.Remove(column);
            }
        }

        public GeoSoilDataGrid()
        {
            InitializeComponent();
            // The cast throws if the resource holds another type.
            this._OpenIDFileCommand = (CommandReference)Resources["OpenIDFileCommand"];
        }

        protected void soilsLocalBase_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            if (this.soilsLocalBase.SelectedItem != null)
            {
                // 使选中项滚动到可视区域
                this.soilsLocalBase.ScrollIntoView(this.soilsLocalBase.SelectedItem);
            }
        }

        protected void DGPreviewMouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            // Any sender other than a DataGridCell is ignored, and cells that are editing or
            // read-only keep the default behaviour.
            var cell = sender as DataGridCell;
            if (cell != null)
            {
                if (cell.IsEditing) return;
                if (cell.IsReadOnly) return;
                // This prevents from eagerly entering an 
                // edit mode on a single click
                if (cell.IsFocused == false)
                {
                    cell.Focus();
                }
                // The row is selected by hand so that a single click selects it while the grid
                // stays out of edit mode.
                var row = FindVisualParent<DataGridRow>(cell);
                if (row != null)
                {
                    if (row.IsSelected == false)
                        row.IsSelected = true;
                }
            }
        }

        /// <summary>
        /// The search starts at the element itself, so an element that is already a T is returned.
        /// It gives null at the root or where a parent is not a UIElement.
        /// </summary>
        static T FindVisualParent<T>(UIElement element) where T : UIElement
        {
            UIElement parent = element;
            while (parent != null)
            {
                var correctlyTyped = parent as T;
                if (correctlyTyped != null)
                {
                    return correctlyTyped;
                }
                parent = VisualTreeHelper.GetParent(parent) as UIElement;
            }
            return null;
        }

        protected void ComboBox_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            var combobox = e.OriginalSource as ComboBox;
            var binding = combobox.GetBindingExpression(Selector.SelectedValueProperty);
            // A cleared selection with nothing added is swallowed, so the model keeps its value.
            if (combobox.SelectedValue == null && e.AddedItems.Count == 0)
            {
                e.Handled = true;
                return;
            }
            var dataContext = combobox.DataContext;
            if (dataContext is GeoSoilDataModel == false)
            {
                e.Handled = true;
                return;
            }
            var geoSoilDataModel = dataContext as GeoSoilDataModel;
            if (e.AddedItems.Count > 0)
            {
                // The property is written only when its string form differs from the new item, so
                // picking the value already stored leaves the model untouched. Non-string items
                // compare as null and are always written.
                if (geoSoilDataModel.GetStringValue(binding.ParentBinding.Path.Path) != e.AddedItems[0] as string)
                {
                    geoSoilDataModel.SetPropertyValue(binding.ParentBinding.Path.Path, e.AddedItems[0]);
                }
            }
            // Marking the event handled stops it from bubbling to the grid's own SelectionChanged
            // handler.
            e.Handled = true;
        }

        public void RefreshIDILValidation()
        {
        }

        void DataGrid_BeginningEdit(object sender, DataGridCellEditEndingEventArgs e)
        {
        }

        private void IDFileButton_Clicked(object sender, MouseButtonEventArgs e)
        {
            // Runs the command taken from the resources in the constructor, with no parameter.
            this._OpenIDFileCommand.Execute(null);
        }
    }
}
