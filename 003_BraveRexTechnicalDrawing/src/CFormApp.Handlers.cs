using System;
using System.Drawing;
using System.Drawing.Printing;
using System.Windows.Forms;
using BraveRex.TechnicalDrawing.Tools;
using BraveRex.TechnicalDrawing.Graphical_elements;

namespace BraveRex.TechnicalDrawing
{
	public partial class CFormApp : Form
	{
		void OnClick_Cancel(object sender, EventArgs e)
		{
			
		}

		void OnClick_MDPrint(object sender, EventArgs e)
		{
			// When no save callback is set, the click does nothing.
			if (fn == null)
				return;
			fn(Project);
		}

		void OnClick_Print(object sender, EventArgs e)
		{
			System.Drawing.Printing.PrintDocument LPrintDocument = null;
			CProject LProject;

			LPrintDocument = new System.Drawing.Printing.PrintDocument();
			// Zuweisung des Dokuments
			printDialog.Document = LPrintDocument;
			LProject = Project;
			LProject.PreparePrinting();
			CProject.CPage LPage = LProject.Page;
			// Landscape is taken from the page orientation after PreparePrinting has run, so the
			// setting must be read after that call.
			LPrintDocument.DefaultPageSettings.Landscape = (LPage.eO == CPaper.EOrientation.EO_Landscape);
			LPrintDocument.PrintPage += new System.Drawing.Printing.PrintPageEventHandler(PrintDocument_PrintPage);
			// Where no printer is installed the page is shown in a print preview instead.
			if (!LPrintDocument.PrinterSettings.IsValid)
			{
				PrintPreviewDialog LPreview = new PrintPreviewDialog();
				LPreview.Document = LPrintDocument;
				LPreview.ShowDialog(this);
				return;
			}
			printDialog.ShowDialog();
			// Each click creates a new PrintDocument, so handlers do not pile up on one document.
			// Print runs even when the dialog is cancelled, because the ShowDialog result is not
			// checked.
			LPrintDocument.Print();
		}

		void OnClick_DrawScale(object sender, EventArgs e)
		{
			
		}
		
		void OnClick_Delete(object sender, EventArgs e)
		{
			
		}
		void OnClick_Rotate(object sender, EventArgs e)
		{
			
		}
		void OnClick_Switch(object sender, EventArgs e)
		{
		}
		void OnClick_Reserved1(object sender, EventArgs e)
		{
		}
		void OnClick_Reserved2(object sender, EventArgs e)
		{
		}
		void OnClick_Settings(object sender, EventArgs e)
		{
			FormSettings.ShowDialog();
		}
		private void OnClick_ToolLock(object sender, EventArgs e)
		{
			
		}

		private void OnClick_StandardTool(object sender, EventArgs e)
		{
			txtInfo.Text = CMain.SetActTool((int)ETool.ET_ElementSelection);
		}
		
		private void OnClick_LineTool(object sender, EventArgs e)
		{
			// SetActTool returns the hint text for the chosen tool, which is shown in the hint box.
			txtInfo.Text = CMain.SetActTool((int)ETool.ET_DrawLine);
		}
		private void OnClick_BoxTool(object sender, EventArgs e)
		{
			txtInfo.Text = CMain.SetActTool((int)ETool.ET_DrawRectangle);
		}
		private void OnClick_EllipseTool(object sender, EventArgs e)
		{
			txtInfo.Text = CMain.SetActTool((int)ETool.ET_DrawEllipse);
		}
		
		
		private void OnClick_TextTool(object sender, EventArgs e)
		{
			txtInfo.Text = CMain.SetActTool((int)ETool.ET_Text);
		}
		
		
		
		
		
		private void OnSelectedIndexChanged_ToolScale(object sender, EventArgs e)
		{
			
		}
		
		private void OnSelectedIndexChanged_DrawScale(object sender, EventArgs e)
		{
			CProject LProject = Project;
			if (LProject != null)
			{
				// The selected index of the scale list is used directly as an index into Scales,
				// so both lists must hold their entries in the same order.
				LProject.Graph_Scale = s_aftScales[toolStripComboBox1.SelectedIndex];
				UpdateSelDrawArea();
			}
		}

		private void Portrait_CheckedChanged(object sender, EventArgs e)
		{
			// Portrait and landscape act as a pair: checking one unchecks the other. Only the
			// checked state acts, so the uncheck done here does not lead back into a change.
			if (toolStripButton12.CheckState == CheckState.Checked)
			{
				toolStripButton13.CheckState = CheckState.Unchecked;
				Project.SetPaperOrientation(CPaper.EOrientation.EO_Portrait);
				UpdateSelDrawArea();
			}
		}

		private void Landscape_CheckedChanged(object sender, EventArgs e)
		{
			if (toolStripButton13.CheckState == CheckState.Checked)
			{
				toolStripButton12.CheckState = CheckState.Unchecked;
				Project.SetPaperOrientation(CPaper.EOrientation.EO_Landscape);
				UpdateSelDrawArea();
			}
		}
		private void OnClick_PortraitOrientation(object sender, EventArgs e)
		{
		}

		private void OnClick_LandscapeOrientation(object sender, EventArgs e)
		{
		}
		#region MouseHandling

		private void OnPictureBox_MouseMove(object sender, MouseEventArgs e)
		{
			HandleMouseEvent(CTool.EEvent.EEv_MM, e);
			// The canvas takes the cursor the tool state asks for when it differs.
			if (pbDrawArea.Cursor != CMain.GetActTool().GetActState().CursorToBeUsed)
				pbDrawArea.Cursor = CMain.GetActTool().GetActState().CursorToBeUsed;
		}
		private void OnPictureBox_MouseClick(object sender, MouseEventArgs e)
		{
			HandleMouseEvent(CTool.EEvent.EEv_MC, e);
			// After a click or double click the hint label shows the comment of the current tool
			// state, which may change with each step of the tool.
			txtInfo.Text = CMain.GetActTool().GetActState().sComment;
		}
		private void OnPictureBox_MouseDown(object sender, MouseEventArgs e)
		{
			HandleMouseEvent(CTool.EEvent.EEv_MD, e);
		}

		private void OnPictureBox_MouseUp(object sender, MouseEventArgs e)
		{
			HandleMouseEvent(CTool.EEvent.EEv_MU, e);
		}
		void OnPictureBox_MouseLeave(object sender, EventArgs e)
		{
			pbDrawArea.Cursor = OrdinaryCursor;
		}
		private void OnPictureBox_Paint(object sender, EventArgs e)
		{
			// The canvas paints through a buffer of its own, so the drawing goes into that buffer,
			// on top of the background just painted.
			if (fInitialized)
				Project.Draw(((PaintEventArgs)e).Graphics);
		}
		void OnPictureBox_MouseDoubleClick(object sender, MouseEventArgs e)
		{
			HandleMouseEvent(CTool.EEvent.EEv_MDC, e);
			txtInfo.Text = CMain.GetActTool().GetActState().sComment;
		}
		void OnPictureBox_MouseWheel(object sender, EventArgs e)
		{
			UpdateSelDrawArea();
		}
		private void HandleMouseEvent(CTool.EEvent AEvent, MouseEventArgs e)
		{
			// The canvas is redrawn only when the tool took the event.
			if (CMain.DoToolEvent(AEvent, e))
				UpdateSelDrawArea();
		}
		private void OnReserved_Mouse1(object sender, MouseEventArgs e)
		{
		}
		private void OnReserved_Mouse2(object sender, MouseEventArgs e)
		{
		}
		#endregion
	}
}
