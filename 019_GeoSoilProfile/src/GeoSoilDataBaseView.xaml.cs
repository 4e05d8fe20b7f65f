/*
 * Shows a modal WPF window with a data grid where double-clicking a row runs the OK button's
 * command, as pressing OK would. Each row is recorded as it loads so its handler can be detached
 * on closing.
 */
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using System.Windows.Input;

namespace GeoSoilProfile
{
    /// <summary>
    /// Interaction logic for GeoSoilDataBaseView.xaml
    /// </summary>
    public partial class GeoSoilDataBaseView : Window
    {
        /// <summary>
        /// Every row passed to LoadingRow, kept so OnClosing can unsubscribe each one.
        /// </summary>
        private List<DataGridRow> rows;

        public GeoSoilDataBaseView()
        {
            rows = new List<DataGridRow>();

            InitializeComponent();
        }

        protected void LoadingRow(object sender, DataGridRowEventArgs e)
        {
            rows.Add(e.Row);
            rows.Last().MouseDoubleClick += RowMouseDoubleClick;
        }

        protected void RowMouseDoubleClick(object sender, MouseButtonEventArgs e)
        {
            OKButton.Command.Execute(null);
            // Marking the click handled keeps it from bubbling further up.
            e.Handled = true;
        }

        /// <summary>
        /// Hides Window.ShowDialog and discards its nullable bool result.
        /// </summary>
        public new void ShowDialog()
        {
            base.ShowDialog();
        }

        protected override void OnClosing(System.ComponentModel.CancelEventArgs e)
        {
            // remove subscribed event to avoid memory leak
            foreach (DataGridRow r in rows)
            {
                r.MouseDoubleClick -= RowMouseDoubleClick;
            }
            rows.Clear();
            rows = null;

            base.OnClosing(e);
        }
    }
}
