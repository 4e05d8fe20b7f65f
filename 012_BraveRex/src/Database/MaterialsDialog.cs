/*
 * Builds a MaterialDatabase from the project's materials and a type filter and uses it as the
 * window's DataContext. The add, remove and add-selected buttons hand their requests to that
 * object, along with this window. When the window closes, Finish is called on it.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using BraveRex.Data;
using BraveRex.Database;
using BraveRex.Common;

namespace BraveRex.Database
{
    /// <summary>
    /// A dialog box for selecting items from the material library.
    /// </summary>
    public partial class MaterialsDialog : Window
    {
        /// <summary>
        /// Initialises a new instance of the <see cref="MaterialsDialog"/> class.
        /// </summary>
        public MaterialsDialog(MaterialList projectMaterials, Material.MaterialType[] filter)
        {
            InitializeComponent();
            // Only under the "EC8-Civil" application name do the grid and header border take other
            // styles from application resources; a missing key gives a null style.
            if (Workspace.GetApplicationName() == "EC8-Civil")
            {
                layoutGrid.Style = Application.Current.Resources["MaterialsDialog-EC8.Grid"] as Style;
                headerBorder.Style = Application.Current.Resources["MaterialsDialog-EC8.Border"] as Style;
            }

            // DataSource reads this value back, so if DataContext is replaced by anything other
            // than a MaterialDatabase, every handler below does nothing.
            DataContext = new MaterialDatabase(projectMaterials, filter);
        }

        private void OnLoaded(object sender, RoutedEventArgs e)
        {
            categoryComboBox.Focus();
        }

        public MaterialDatabase DataSource
        {
            get { return DataContext as MaterialDatabase; }
        }

        private void OnTabControlLoaded(object sender, RoutedEventArgs e)
        {
            var tabControl = sender as TabControl;
            if (tabControl != null)
            {
                foreach (var item in tabControl.Items)
                {
                    // Each item that is a FrameworkElement, such as a TabItem, gets zero height,
                    // so its tab header takes no space.
                    var element = item as FrameworkElement;
                    if (element != null)
                        element.Height = 0d;
                }
            }
        }

        private void OnListBoxItemPreviewMouseDown(object sender, MouseButtonEventArgs e)
        {
            var item = sender as ListBoxItem;
            if (item != null && item.IsSelected)
            {
                // Clearing and setting the selection again raises Unselected and then Selected, so
                // clicking an item that is already selected still raises selection events.
                item.IsSelected = false;
                item.IsSelected = true;
            }
        }

        private void OnAddClick(object sender, RoutedEventArgs e)
        {
            if (DataSource != null)
                DataSource.AddItems(libraryListBox.SelectedItems, this);
        }

        private void OnRemoveClick(object sender, RoutedEventArgs e)
        {
            if (DataSource != null)
                DataSource.RemoveItems(projectListBox.SelectedItems, this);
        }

        private void OnAddSelectedClick(object sender, RoutedEventArgs e)
        {
            if (DataSource != null)
            {
                DataSource.AddSelected(this);
            }
        }

        private void OnClosed(object sender, System.EventArgs e)
        {
            // Runs on every close, whichever way the window was closed.
            if (DataSource != null)
                DataSource.Finish();
        }
    }
}
