/*
 * Embeds a Windows Forms TextBox in a WPF user control through its host element and exposes the
 * box's text as a property.
 */
using CommonControls.SpecialFolders;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;

namespace CommonControls
{
	public partial class TextBoxForms : UserControl
	{
		private System.Windows.Forms.TextBox textBox = new System.Windows.Forms.TextBox();

		public string InerrText { get { return textBox.Text; } set { textBox.Text = value; } }

		public TextBoxForms()
		{
			InitializeComponent();
			// This must follow InitializeComponent, which creates formsHost from the markup.
			formsHost.Child = textBox;
		}
	}
}
