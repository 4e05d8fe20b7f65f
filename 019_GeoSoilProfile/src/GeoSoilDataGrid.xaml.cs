/*
 * A WPF user control around the DataGrid soilsLocalBase that lets callers supply columns through
 * the DataGridColumns collection, which is mirrored into the grid's own Columns as items are
 * added, replaced or removed. When IsClearingColumns is true, any grid column not in that
 * collection is pruned. Event handlers make one click on an editable cell focus it and select its
 * row, and write combo box choices into the row's GeoSoilDataModel by binding path. A command is
 * looked up from resources at construction and run by the insert click handler.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Collections.Specialized;
using System.Windows;
using System.Windows.Controls;
using System.Linq;
using System.Windows.Media;
using System.Windows.Input;
using System.Windows.Controls.Primitives;
using GeoSoilDatabase.DB;
using GeoSoilDatabase;

namespace GeoSoilProfile
{
    public partial class GeoSoilDataGrid : UserControl
    {
        private CommandReference cmdAddDI;
        /// <summary>
        /// Gates ClearDataGridColumns, which returns at once while this is false.
        /// </summary>
        private bool _isClearingColumns = false;
        private ObservableCollection<DataGridColumn> _dataGridColumns;

        public bool IsClearingColumns
        {
            get { return _isClearingColumns; }
            set
            {
                if (_isClearingColumns == value)
                    return;
                _isClearingColumns = value;
                // Turning the flag on prunes immediately. Turning it off also calls here, but the
                // method returns early, so nothing changes.
                ClearDataGridColumns();
            }
        }

        public ObservableCollection<DataGridColumn> DataGridColumns
        {
            get
            {
                if ( _dataGridColumns == null)
                {
                    // Created lazily and only when null, so the change handler is attached exactly
                    // once.
                    _dataGridColumns = new ObservableCollection<DataGridColumn>();
                    _dataGridColumns.CollectionChanged += DataGridColumns_CollectionChanged;
                }
                return _dataGridColumns;
            }
        }

        void DataGridColumns_CollectionChanged(object sender, NotifyCollectionChangedEventArgs e)
        {
            // Pruning runs before the add branch. For a Reset, such as Clear(), neither branch
            // below applies. With the flag on, the now empty collection makes this call remove
            // every grid column.
            ClearDataGridColumns();

            switch (e.Action)
            {
                case NotifyCollectionChangedAction.Add:
                case NotifyCollectionChangedAction.Replace:
                    foreach (DataGridColumn column in e.NewItems.OfType<DataGridColumn>())
                    {
                        soilsLocalBase.Columns.Add(column);
                    }
                    break;
            }

            // A Replace passes through both branches: new columns are added above and old ones are
            // removed here.
            if (e.Action == NotifyCollectionChangedAction.Remove || e.Action == NotifyCollectionChangedAction.Replace)
            {
                foreach (DataGridColumn column in e.OldItems.OfType<DataGridColumn>())
                {
                    soilsLocalBase.Columns.Remove(column);
                }
            }
        }

        private void ClearDataGridColumns()
        {
            if (!IsClearingColumns)
                return;

            // Copied to an array so columns can be removed without changing the live collection
            // during enumeration.
            DataGridColumn[] columns = soilsLocalBase.Columns.ToArray();
            foreach (var column in columns)
            {
                if (DataGridColumns.Contains(column) == false)
                {
                    soilsLocalBase.Columns.Remove(column);
                }
            }
        }



        public GeoSoilDataGrid()
        {
            InitializeComponent();
            // Resolved once so dgInsertDynamicInterBeds_Click can execute it.
            cmdAddDI = (CommandReference)this.Resources[ICommandProvider.ID_ADD_DYNAMIC_INTERBEDS_AS_FURTHER_DESCRIPTION];
        }

        /// <summary>
        /// Keeps the newly selected row scrolled into view.
        /// </summary>
        protected void soilsLocalBase_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            if (soilsLocalBase.SelectedItem != null)
                soilsLocalBase.ScrollIntoView(soilsLocalBase.SelectedItem);
        }
        /// <summary>
        /// Acts only for a cell that is not read-only and not already editing. It focuses the cell
        /// and selects its row if they are not already.
        /// </summary>
        protected void DGPreviewMouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            DataGridCell cell = sender as DataGridCell;
            if (cell == null || cell.IsReadOnly)
                return;
            if (!cell.IsEditing)
            {
                if (!cell.IsFocused)
                {
                    cell.Focus();
                }
                DataGridRow row = FindVisualParent<DataGridRow>(cell);
                if (row != null && !row.IsSelected)
                {
                    row.IsSelected = true;
                }
            }
        }
        /// <summary>
        /// Checks the element itself first, so a T passed in is returned as is. Returns null once
        /// the top of the visual tree is passed.
        /// </summary>
        private static T FindVisualParent<T>(UIElement element) where T : UIElement
        {
            UIElement parent = element;
            while (parent != null)
            {
                T correctlyTyped = parent as T;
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
            // The event bubbles, so only a ComboBox origin is handled. Other sources return
            // without marking it handled.
            ComboBox combo = e.OriginalSource as ComboBox;

            if (combo == null)
                return;
            var bindingExpression = combo.GetBindingExpression(Selector.SelectedValueProperty);

            // Example: a selection cleared with nothing added is swallowed and leaves the model
            // untouched.
            if (combo.SelectedValue == null && e.AddedItems.Count == 0)
            {
                e.Handled = true;
                return;
            }

            GeoSoilDataModel sModel = combo.DataContext as GeoSoilDataModel;

            if (sModel != null && e.AddedItems.Count > 0)
            {
                // The path of the SelectedValue binding names the model property. It is set only
                // when its current string value differs from the added item.
                var path = bindingExpression.ParentBinding.Path.Path;
                var symbol = sModel.GetStringValue(path);

                if (symbol != e.AddedItems[0] as string)
                {
                    sModel.SetPropertyValue(path, e.AddedItems[0]);
                }
            }
            // Marking it handled stops it bubbling to the grid's own selection handler.
            e.Handled = true;
        }

        public void RefreshIDILValidation()
        {
        }

        private void soilsLocalBase_CellEditEnding(object sender, DataGridCellEditEndingEventArgs e)
        {
        }

        private void dgInsertDynamicInterBeds_Click(object sender, MouseButtonEventArgs e)
        {
            // Runs the resource command with a null parameter.
            cmdAddDI.Execute(null);
        }
    }
}
