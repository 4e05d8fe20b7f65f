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
		private void CFormApp_Shown(object sender, EventArgs e)
		{
			Size LSize = AOOHMJIPPPJMDOPMLGJEFMDACNKJIHNPCIBD.Size;
			string LScaleText;
			
			// The list entry text is built once and reused for the SetParameters call, so the
			// combo box entry and the graph share the same caption; FormNumber is shown one-based,
			// so FormNumber 0 appears as "Name - 1".
			LScaleText = DrawProject.ProjectName + " - " + (Major_FormCoreGraphic.LDrawGraph.FormNumber + 1);
			FDJNMBIOLOACNCFFNDNPCMHGMHNNJEIPNDCO.Items.Add(LScaleText);
			Major_FormCoreGraphic.LDrawGraph.SetParameters(LScaleText, LSize.Width, LSize.Height);
			// Selecting the last item picks the entry added just above, which is always last
			// because Add appends.
			FDJNMBIOLOACNCFFNDNPCMHGMHNNJEIPNDCO.SelectedIndex = FDJNMBIOLOACNCFFNDNPCMHGMHNNJEIPNDCO.Items.Count - 1;
			// The project is initialized only after the graph has its caption and the canvas size,
			// then the canvas is redrawn.
			DrawProject.Initialize();
			InvalidatePictureBox();
		}

		void OnClick_Cancel(object sender, EventArgs e)
		{
			
		}

		void OnClick_MDPrint(object sender, EventArgs e)
		{
			// When no save callback is set, the click does nothing.
			if (fn == null)
				return;
			fn(DrawProject);
		}

		void OnClick_Print(object sender, EventArgs e)
		{
			System.Drawing.Printing.PrintDocument LPrintDocument = null;
			CProject LProject;

			LPrintDocument = new System.Drawing.Printing.PrintDocument();
			// Zuweisung des Dokuments
			BCFKNHNKBMHAOBLAKKPDCDKACMKBNOHGDIMK.Document = LPrintDocument;
			LProject = (CProject)DrawProject;
			LProject.PreparePrinting();
			CProject.CPage LPage = LProject.Page;
			// Landscape is taken from the page orientation after PreparePrinting has run, so the
			// setting must be read after that call.
			LPrintDocument.DefaultPageSettings.Landscape = (LPage.eO == CPaper.EOrientation.EO_Landscape);
			BCFKNHNKBMHAOBLAKKPDCDKACMKBNOHGDIMK.ShowDialog();
			// The page handler is attached only now, after the dialog closes; each click creates a
			// new PrintDocument, so handlers do not pile up on one document.
			LPrintDocument.PrintPage += new System.Drawing.Printing.PrintPageEventHandler(OnPrintPage);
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
			
		}
		
		private void OnClick_LineTool(object sender, EventArgs e)
		{
			// SetTool returns the hint text for the chosen tool, which is shown in the hint label;
			// the number passed is the tool index, 0 to 16.
			NDCMBEAJJHPMLDKKEPCFMMLGJHHCBPHPNOPP.Text = Major_FormCoreGraphic.LDrawGraph.SetTool(0);
		}
		private void OnClick_BoxTool(object sender, EventArgs e)
		{
			NDCMBEAJJHPMLDKKEPCFMMLGJHHCBPHPNOPP.Text = Major_FormCoreGraphic.LDrawGraph.SetTool(1);
		}
		private void OnClick_RectangleWotBoxTool(object sender, EventArgs e)
		{
			NDCMBEAJJHPMLDKKEPCFMMLGJHHCBPHPNOPP.Text = Major_FormCoreGraphic.LDrawGraph.SetTool(2);
		}
		private void OnClick_CircleTool(object sender, EventArgs e)
		{
			NDCMBEAJJHPMLDKKEPCFMMLGJHHCBPHPNOPP.Text = Major_FormCoreGraphic.LDrawGraph.SetTool(3);
		}
		private void OnClick_ArcTool(object sender, EventArgs e)
		{
			NDCMBEAJJHPMLDKKEPCFMMLGJHHCBPHPNOPP.Text = Major_FormCoreGraphic.LDrawGraph.SetTool(4);
		}
		private void OnClick_EllipseTool(object sender, EventArgs e)
		{
			NDCMBEAJJHPMLDKKEPCFMMLGJHHCBPHPNOPP.Text = Major_FormCoreGraphic.LDrawGraph.SetTool(5);
		}
		private void OnClick_BoxEllipseTool(object sender, EventArgs e)
		{
			NDCMBEAJJHPMLDKKEPCFMMLGJHHCBPHPNOPP.Text = Major_FormCoreGraphic.LDrawGraph.SetTool(6);
		}
		private void OnClick_RectangleWotBoxEllipseTool(object sender, EventArgs e)
		{
			NDCMBEAJJHPMLDKKEPCFMMLGJHHCBPHPNOPP.Text = Major_FormCoreGraphic.LDrawGraph.SetTool(7);
		}
		private void OnClick_CuttingEllipseTool(object sender, EventArgs e)
		{
			NDCMBEAJJHPMLDKKEPCFMMLGJHHCBPHPNOPP.Text = Major_FormCoreGraphic.LDrawGraph.SetTool(8);
		}
		
		private void OnClick_DiagonalRectangleTool(object sender, EventArgs e)
		{
			NDCMBEAJJHPMLDKKEPCFMMLGJHHCBPHPNOPP.Text = Major_FormCoreGraphic.LDrawGraph.SetTool(9);
		}
		private void OnClick_BoxDiagonalRectangleTool(object sender, EventArgs e)
		{
			NDCMBEAJJHPMLDKKEPCFMMLGJHHCBPHPNOPP.Text = Major_FormCoreGraphic.LDrawGraph.SetTool(10);
		}
		private void OnClick_RectangleWotBoxDiagonalRectangleTool(object sender, EventArgs e)
		{
			NDCMBEAJJHPMLDKKEPCFMMLGJHHCBPHPNOPP.Text = Major_FormCoreGraphic.LDrawGraph.SetTool(11);
		}
		
		private void OnClick_TextTool(object sender, EventArgs e)
		{
			NDCMBEAJJHPMLDKKEPCFMMLGJHHCBPHPNOPP.Text = Major_FormCoreGraphic.LDrawGraph.SetTool(12);
		}
		
		private void OnClick_ClearTool(object sender, EventArgs e)
		{
			NDCMBEAJJHPMLDKKEPCFMMLGJHHCBPHPNOPP.Text = Major_FormCoreGraphic.LDrawGraph.SetTool(13);
		}
		
		private void OnClick_Tool14(object sender, EventArgs e)
		{
			NDCMBEAJJHPMLDKKEPCFMMLGJHHCBPHPNOPP.Text = Major_FormCoreGraphic.LDrawGraph.SetTool(14);
		}
		
		private void OnClick_Tool15(object sender, EventArgs e)
		{
			NDCMBEAJJHPMLDKKEPCFMMLGJHHCBPHPNOPP.Text = Major_FormCoreGraphic.LDrawGraph.SetTool(15);
		}
		
		private void OnClick_Tool16(object sender, EventArgs e)
		{
			NDCMBEAJJHPMLDKKEPCFMMLGJHHCBPHPNOPP.Text = Major_FormCoreGraphic.LDrawGraph.SetTool(16);
		}
		
		private void OnSelectedIndexChanged_ToolScale(object sender, EventArgs e)
		{
			
		}
		
		private void OnSelectedIndexChanged_DrawScale(object sender, EventArgs e)
		{
			CProject LProject = (CProject)DrawProject;
			if (LProject != null)
			{
				// The selected index of the scale list is used directly as an index into Scales,
				// so both lists must hold their entries in the same order.
				LProject.Graph_Scale = Major_FormCoreGraphic.LDrawGraph.Scales[LDPKHBJLCDDKAEMPPKKDDCMCOMOBJJEPDMKN.SelectedIndex];
				InvalidatePictureBox();
			}
		}

		private void Portrait_CheckedChanged(object sender, EventArgs e)
		{
			// Portrait and landscape act as a pair: checking one unchecks the other. Only the
			// checked state acts, so the uncheck done here does not lead back into a change.
			if (DIAGEKGIAAHIDCILECFGOEJGDPCNPJNGPBKD.CheckState == CheckState.Checked)
			{
				LBBPCLLBNKEDMEAABDFJAMPGODCLLKDFPMKB.CheckState = CheckState.Unchecked;
				DrawProject.Page.eO = CPaper.EOrientation.EO_Portrait;
				InvalidatePictureBox();
			}
		}

		private void Landscape_CheckedChanged(object sender, EventArgs e)
		{
			if (LBBPCLLBNKEDMEAABDFJAMPGODCLLKDFPMKB.CheckState == CheckState.Checked)
			{
				DIAGEKGIAAHIDCILECFGOEJGDPCNPJNGPBKD.CheckState = CheckState.Unchecked;
				DrawProject.Page.eO = CPaper.EOrientation.EO_Landscape;
				InvalidatePictureBox();
			}
		}
		private void OnClick_PortraitOrientation(object sender, EventArgs e)
		{
		}

		private void OnClick_LandscapeOrientation(object sender, EventArgs e)
		{
		}
		#region MouseHandling
		private void OnPictureBox_MouseEntered(object sender, MouseEventArgs e)
		{
			DrawProject.SetMousePosition(e);
			InvalidatePictureBox();
		}

		private void OnPictureBox_MouseMove(object sender, MouseEventArgs e)
		{
			HandleMouseEvent(CTool.EEvent.EEv_MM, e);
			// The tool is redrawn only while the canvas cursor differs from the cursor the tool
			// state asks for.
			if (AOOHMJIPPPJMDOPMLGJEFMDACNKJIHNPCIBD.Cursor != DrawProject.ITool.State.CursorToBeUsed)
				DrawProject.ITool.Display(DrawProject.UseToolColor);
		}
		private void OnPictureBox_MouseClick(object sender, MouseEventArgs e)
		{
			HandleMouseEvent(CTool.EEvent.EEv_MC, e);
			// After a click or double click the hint label shows the comment of the current tool
			// state, which may change with each step of the tool.
			NDCMBEAJJHPMLDKKEPCFMMLGJHHCBPHPNOPP.Text = DrawProject.ITool.State.sComment;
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
			AOOHMJIPPPJMDOPMLGJEFMDACNKJIHNPCIBD.Cursor = OrdinaryCursor;
		}
		private void OnPictureBox_Paint(object sender, EventArgs e)
		{
			// Refresh repaints the canvas before the tool draws on top of it, so the tool's
			// drawing is not wiped.
			AOOHMJIPPPJMDOPMLGJEFMDACNKJIHNPCIBD.Refresh();
			DrawProject.ITool.Display(DrawProject.UseToolColor);
		}
		void OnPictureBox_MouseDoubleClick(object sender, MouseEventArgs e)
		{
			HandleMouseEvent(CTool.EEvent.EEv_MDC, e);
			NDCMBEAJJHPMLDKKEPCFMMLGJHHCBPHPNOPP.Text = DrawProject.ITool.State.sComment;
		}
		void OnPictureBox_MouseWheel(object sender, EventArgs e)
		{
			InvalidatePictureBox();
		}
		private void HandleMouseEvent(CTool.EEvent AEvent, MouseEventArgs e)
		{
			// The canvas is redrawn only when the graph reports that the event changed something.
			if (Major_FormCoreGraphic.LDrawGraph.MouseEvent(AEvent, e))
				InvalidatePictureBox();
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
