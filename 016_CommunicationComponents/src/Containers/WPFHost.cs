using System.Drawing;
using System.Windows;
using System.Windows.Forms;
using System.Windows.Forms.Integration;

namespace CommonControls.Containers
{
    /// <summary>A Windows Forms window showing one WPF element.</summary>
    public class WPFHost<T> : Form where T : UIElement
    {
        public WPFHost(T control, string title, Icon icon)
        {
            HostedControl = control;
            Text = title;
            if (icon != null)
                Icon = icon;
            else
                ShowIcon = false;
            Controls.Add(new ElementHost { Dock = DockStyle.Fill, Child = control });
        }

        public T HostedControl { get; private set; }
    }
}
