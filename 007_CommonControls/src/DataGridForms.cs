/*
 * Hosts a Windows Forms DataGridView inside a WPF user control by placing it as the child of
 * formHost, and exposes the grid and a shared ContextMenuStrip to callers. Mouse and key handlers
 * record which row, and for right clicks which column, was last hit, so callers can read
 * HitRowIndex and HitColumnPropertyName when a menu item fires. A right click on a data row shows
 * the context menu, with item visibility chosen by how many items it holds. Editing a numeric text
 * cell tints it green until editing ends, and the editor's background turns green or red as its
 * text does or does not parse as a double.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using System.Windows.Forms;

namespace CommonControls
{
    /// <summary>
    /// DataGridForms.xaml 的交互逻辑
    /// </summary>
    public partial class DataGridForms : System.Windows.Controls.UserControl
    {
        private DataGridView innerDataGrid;
        private ContextMenuStrip contextMenuStrip;
        /// <summary>
        /// Stays -1 until a hit test or current row sets it; HitTest also yields -1 over headers
        /// and empty grid space.
        /// </summary>
        int hitRowIndex = -1;
        int hitColumnIndex = -1;
        string hitColumnPropertyName;
        double sectionWidthVaule;
        Boolean isEditCell = false;
        /// <summary>
        /// Holds the cell's numeric value as a double, captured when editing of an int or double
        /// cell begins.
        /// </summary>
        double oldValue = 0;

        private Boolean IsEditCell
        {
            get { return isEditCell; }
            set { isEditCell = value; }
        }

        public int HitColumnIndex
        {
            get { return hitColumnIndex; }
            set { hitColumnIndex = value; }
        }

        public int HitRowIndex
        {
            get { return hitRowIndex; }
            private set { hitRowIndex = value; }
        }

        public string HitColumnPropertyName
        {
            get { return hitColumnPropertyName; }
            set { hitColumnPropertyName = value; }
        }

        public double SectionWidthVaule
        {
            get { return sectionWidthVaule; }
            set { sectionWidthVaule = value; }
        }

        public ContextMenuStrip ContextMenu
        {
            get { return this.contextMenuStrip; }
        }

        public ToolStripItemCollection ContextMenuItems
        {
            get { return this.contextMenuStrip.Items; }
        }

        public DataGridView InnerDataGrid
        {
            get { return this.innerDataGrid; }
        }

        public DataGridForms()
        {
            this.InitializeComponent();
            this.innerDataGrid = new DataGridView();
            this.contextMenuStrip = new ContextMenuStrip();
            this.formHost.Child = this.innerDataGrid;
            // Default width of 140; nothing else in this class reads it.
            this.sectionWidthVaule = 140;
        }
        protected void grid_KeyUp(object sender, KeyEventArgs e)
        {
            if (this.InnerDataGrid.CurrentRow == null)
                return;

            // Keyboard navigation updates the hit row the same way a click does, so HitRowIndex
            // follows the current row.
            this.HitRowIndex = this.InnerDataGrid.CurrentRow.Index;
        }
        protected void grid_CellEndEdit(object sender, DataGridViewCellEventArgs e)
        {
            DataGridViewTextBoxCell cell = this.InnerDataGrid[e.ColumnIndex, e.RowIndex] as DataGridViewTextBoxCell;

            if (cell != null && cell.Style != null)
            {
                // Only the green set in grid_CellBeginEdit is cleared back to white; any other
                // background a caller set on the cell is kept.
                if (cell.Style.BackColor == System.Drawing.Color.FromArgb(153, 255, 153))
                {
                    cell.Style.BackColor = System.Drawing.Color.FromArgb(255, 255, 255);
                }
            }
            this.InnerDataGrid.Refresh();
        }
        protected void grid_DataError(object sender, DataGridViewDataErrorEventArgs e)
        {
            // Suppresses the grid's data error exception, such as a value failing conversion to
            // the column type.
            e.ThrowException = false;
        }
        protected void grid_MouseClick(object sender, MouseEventArgs e)
        {
            DataGridView grid = sender as DataGridView;

            if (e.Button == MouseButtons.Right && grid != null)
            {
                DataGridView.HitTestInfo info = grid.HitTest(e.X, e.Y);
                // Recorded before the row check, so a right click on a header or blank area leaves
                // HitRowIndex negative.
                this.HitRowIndex = info.RowIndex;
                if (info.RowIndex < 0)
                    return;
                if (contextMenuStrip.Items == null)
                    return;
                // A negative column index (row header) gives null rather than indexing Columns
                // with -1.
                this.HitColumnPropertyName = info.ColumnIndex < 0 ? null : grid.Columns[info.ColumnIndex].DataPropertyName;
                // The grid-relative mouse position is converted to screen coordinates from this
                // control's origin.
                System.Windows.Point screenCoordinate = this.PointToScreen(new System.Windows.Point(e.X, e.Y));

                // With four items the first is hidden and the other three shown; with one item it
                // is hidden and the menu still opens; any other count opens no menu.
                if (contextMenuStrip.Items.Count == 4)
                {
                    contextMenuStrip.Items[0].Visible = false;
                    contextMenuStrip.Items[1].Visible = true;
                    contextMenuStrip.Items[2].Visible = true;
                    contextMenuStrip.Items[3].Visible = true;
                }
                else if (contextMenuStrip.Items.Count == 1)
                {
                    contextMenuStrip.Items[0].Visible = false;
                }
                else
                {
                    return;
                }

                this.ContextMenu.Show(new System.Drawing.Point((int)screenCoordinate.X, (int)screenCoordinate.Y));
            }
            else if (e.Button == MouseButtons.Left)
            {
                if (grid != null)
                {
                    DataGridView.HitTestInfo info = grid.HitTest(e.X, e.Y);
                    this.HitRowIndex = info.RowIndex;
                }
            }
        }
        protected void grid_CellBeginEdit(object sender, DataGridViewCellCancelEventArgs e)
        {
            DataGridViewTextBoxCell cell = this.InnerDataGrid[e.ColumnIndex, e.RowIndex] as DataGridViewTextBoxCell;
            if (cell == null)
                return;
            // Only cells whose value is boxed as double or int get the edit highlight and captured
            // value.
            if (!(cell.Value is double) && !(cell.Value is int))
                return;

            if (cell.Style != null)
            {
                cell.Style.BackColor = System.Drawing.Color.FromArgb(153, 255, 153);
            }
            else
            {
                return;
            }

            if (cell.Value is double)
            {
                oldValue = (double)cell.Value;
            }
            else if (cell.Value is int)
            {
                // An int goes through its string form, so 5 becomes "5" and then 5.0.
                oldValue = double.Parse(cell.Value.ToString());
            }
        }
        protected void InnerDataGrid_EditingControlShowing(object sender, DataGridViewEditingControlShowingEventArgs e)
        {
            DataGridViewTextBoxEditingControl editor = e.Control as DataGridViewTextBoxEditingControl;

            if (editor != null)
            {
                // Wires validation colouring and Enter handling onto the text box the grid shows
                // for editing.
                editor.TextChanged += editor_TextChanged;
                editor.KeyDown += editor_KeyDown;
            }
        }
        protected void editor_KeyDown(object sender, KeyEventArgs e)
        {
            // Leaving Handled false lets Enter fall through to the grid's normal end-edit
            // behaviour.
            if(e.KeyCode==Keys.Enter)
                e.Handled = false;
        }
        protected void editor_TextChanged(object sender, EventArgs e)
        {
            DataGridViewTextBoxEditingControl editor = sender as DataGridViewTextBoxEditingControl;
            double editValue = 0;
            if (editor == null)
                return;
            string editText = editor.Text;
            // Colours on every keystroke: "12.5" parses and shows green, "12a" fails and shows
            // red.
            if (double.TryParse(editText, out editValue))
                editor.BackColor = System.Drawing.Color.FromArgb(153, 255, 153);
            else
                editor.BackColor = System.Drawing.Color.FromArgb(240, 128, 128);
        }
    }
}
