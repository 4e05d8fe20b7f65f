/*
 * Code-behind for a dialog that edits soil entities in a DataGrid. Clicking an editable cell
 * focuses it and selects its row. The color button then writes the chosen color, packed into a
 * long, to the selected entity's G_Color and commits the grid edit. Both closing handlers set
 * DialogResult before closing.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using GeoSoilDatabase.DB;
using System.Windows.Input;
using System.Windows.Media;
using System.Windows.Markup;

using System.Runtime.CompilerServices;

namespace GeoSoilProfile
{
    /// <summary>
    /// Interaction logic for EditUserDatabaseWindow.xaml
    /// </summary>
    public partial class EditUserDatabaseWindow : Window
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        public EditUserDatabaseWindow()
        {
            InitializeComponent();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void CancelButton_Click(object sender, RoutedEventArgs e)
        {
            // DialogResult can only be set on a window shown with ShowDialog. The value set here
            // is what that call returns.
            DialogResult = true;
            Close();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void ExitApp(object sender, RoutedEventArgs e)
        {
            DialogResult = false;
            Close();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void dataGrid_CurrentCellChanged(object sender, EventArgs e)
        {
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        protected void DGPreviewMouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            // Only cells are handled; any other sender is ignored. Cells already in edit mode or
            // read-only are left alone, so clicking them keeps the default behavior.
            DataGridCell cell = sender as DataGridCell;
            if (cell != null && !cell.IsEditing && !cell.IsReadOnly)
            {
                if (!cell.IsFocused)
                {
                    cell.Focus();
                }
                DataGridRow dataGridRow = FindAnchestor<DataGridRow>(cell);
                if (dataGridRow != null)
                {
                    if (!dataGridRow.IsSelected)
                    {
                        dataGridRow.IsSelected = true;
                    }
                }
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private static T FindAnchestor<T>(UIElement dataGridCell) where T : UIElement
        {
            // Walks up the visual tree, starting with the given element itself, and returns the
            // first element of type T. It returns null at the root or at a parent that is not a
            // UIElement, because the as-cast ends the loop there.
            for (UIElement element = dataGridCell; element != null; 
                     element = VisualTreeHelper.GetParent
                    (element) as UIElement)
            {
                if (element is T)
                {
                    return (T)element;
                }
            }
            return null;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void Button_Click(object sender, RoutedEventArgs e)
        {
            // Create new ColorDialog
            System.Windows.Forms.ColorDialog dlg = new System.Windows.Forms.ColorDialog();

            System.Drawing.Color c;
            // The shift amounts put red in bits 16–23 and green in bits 8–15, and blue stays in
            // the low byte.
            int x = 16;
            int y = 8;
            long rgb;  

            // See if user hits OK
            if (dlg.ShowDialog() == System.Windows.Forms.DialogResult.OK)
            {
                // Extracts the RGB
                c = dlg.Color;
                // For example, R=255, G=128, B=0 gives 16711680 + 32768 + 0 = 16744448 (0xFF8000).
                // This needs a selected GeoSoilEntity, or the as-cast yields null and the
                // assignment throws.
                rgb = ((long)c.R << x) 
                    + ((long)c.G << y) 
                    + dlg.Color.B;
                // Updates database with new value
                (this.dataGrid.SelectedItem as GeoSoilEntity).G_Color = rgb;
            }
            // Runs whether the dialog was confirmed or cancelled, committing any pending edit in
            // the grid.
            this.dataGrid.CommitEdit();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        protected void ComboBox_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {

        }
    }
}
