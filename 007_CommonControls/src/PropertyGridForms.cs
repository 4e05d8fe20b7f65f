/*
 * Shows a Windows Forms PropertyGrid inside a WPF user control by placing it in the propertyHost
 * element, so that the properties of whatever object is set as Target can be edited.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Markup;
using System.Windows.Forms.Integration;

namespace CommonControls
{
    public partial class PropertyGridForms : UserControl
    {
        private System.Windows.Forms.PropertyGrid propertyGrid;

        public PropertyGridForms()
        {
            this.InitializeComponent();
            this.propertyGrid = new System.Windows.Forms.PropertyGrid();
            this.propertyGrid.Visible = true;
            this.propertyGrid.HelpVisible = false;
            this.propertyGrid.ToolbarVisible = false;
            this.propertyHost.Child = this.propertyGrid;
        }

        public object Target
        {
            // Target can only be set; assigning it replaces the object the grid shows.
            set
            {
                this.propertyGrid.SelectedObject = value;
            }
        }
    }
}
