using System.Windows.Forms;

namespace BraveRex.TechnicalDrawing
{
	/// <summary>
	/// The settings dialog of the drawing window, in its plainest form: it has no settings of its
	/// own yet and closes with OK or Cancel.
	/// </summary>
	public class CFormSettings : Form
	{
		public CFormSettings()
		{
			Button ok = new Button { Text = "OK", DialogResult = DialogResult.OK, Left = 120, Top = 80 };
			Button cancel = new Button { Text = "Cancel", DialogResult = DialogResult.Cancel, Left = 205, Top = 80 };
			Text = "Settings";
			ClientSize = new System.Drawing.Size(290, 115);
			FormBorderStyle = FormBorderStyle.FixedDialog;
			StartPosition = FormStartPosition.CenterParent;
			MinimizeBox = MaximizeBox = ShowInTaskbar = false;
			Controls.Add(ok);
			Controls.Add(cancel);
			AcceptButton = ok;
			CancelButton = cancel;
		}
	}
}
