/*
 * Dialog window where double-clicking a loaded data grid row runs the OK button's command; rows
 * are tracked so their handlers can be detached on closing.
 */
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;

namespace GeoSoilProfile
{
    public partial class GeoSoilDataBaseView : Window
    {
        /// <summary>
        /// Every row passed to LoadingRow, kept so OnClosing can remove its double-click handler.
        /// </summary>
        private List<DataGridRow> _rows = new List<DataGridRow>();

        public GeoSoilDataBaseView()
        {
            InitializeComponent();
        }

        protected void LoadingRow(object sender, DataGridRowEventArgs e)
        {
            _rows.Add(e.Row);
            _rows[_rows.Count - 1].MouseDoubleClick += RowMouseDoubleClick;
        }

        protected void RowMouseDoubleClick(object sender, MouseButtonEventArgs e)
        {
            OKButton.Command.Execute(null);
            // Marks the click handled so it does not bubble further.
            e.Handled = true;
        }

        /// <summary>
        /// Hides the base method and discards its result.
        /// </summary>
        public new void ShowDialog()
        {
            base.ShowDialog();
        }

        protected override void OnClosing(System.ComponentModel.CancelEventArgs e)
        {
            foreach (var row in _rows)
                row.MouseDoubleClick -= RowMouseDoubleClick;
            _rows.Clear();
            _rows = null;
            base.OnClosing(e);
        }
    }
}
