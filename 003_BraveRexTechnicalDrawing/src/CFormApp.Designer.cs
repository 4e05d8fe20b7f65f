using System;
using System.Drawing;
using System.Drawing.Printing;
using System.Windows.Forms;

using BraveRex.TechnicalDrawing.Graphical_elements;

namespace BraveRex.TechnicalDrawing
{
	public partial class CFormApp
	{
		// The drawing area has a fixed size: a project's page is laid out for the area it is made
		// for.
		private const int c_cxDrawArea = 760;
		private const int c_cyDrawArea = 520;

		// Drawing scales offered for the active view, in the order of the scale list.
		private static readonly float[] s_aftScales = { 1f, 0.5f, 0.2f, 0.1f, 0.05f, 0.02f, 0.01f };

		/// <summary>
		/// The program's own start: a new project on the first paper.
		/// </summary>
		public CFormApp()
			: this(new CProject(Properties.Resources.Project, c_cxDrawArea, c_cyDrawArea, GetFirstPaper()))
		{
		}

		/// <summary>
		/// The start from EC7: the drawing handed in takes the place of the new project.
		/// </summary>
		public CFormApp(CExchangeData d)
			: this()
		{
			cmbProject.Items.Clear();
			SetProject(d);
			Project.Initialize();
		}

		/// <summary>
		/// The active project, the one shown in the drawing area.
		/// </summary>
		private CProject Project
		{
			get { return CMain.GetActProject(); }
		}

		/// <summary>
		/// The printer's paper sizes; where no printer is installed, the standard sheets (sizes in
		/// hundredths of an inch, as the printer reports them).
		/// </summary>
		private static PrinterSettings.PaperSizeCollection GetPaperSizes()
		{
			PrinterSettings ps = new PrinterSettings();
			if (ps.IsValid && ps.PaperSizes.Count > 0)
				return ps.PaperSizes;
			return new PrinterSettings.PaperSizeCollection(new PaperSize[] {
				new PaperSize("A4", 827, 1169), new PaperSize("A3", 1169, 1654), new PaperSize("A5", 583, 827),
				new PaperSize("Letter", 850, 1100), new PaperSize("Legal", 850, 1400) });
		}

		private static CPaper GetFirstPaper()
		{
			PaperSize fm = GetPaperSizes()[0];
			return new CPaper(fm.PaperName, System.Math.Max(fm.Width, fm.Height), System.Math.Min(fm.Width, fm.Height));
		}

		private void UpdateSelDrawArea()
		{
			Redraw();
		}

		private void pbDrawArea_MouseWheel(object sender, MouseEventArgs e)
		{
			Project.ModifyZoom(e);
			OnPictureBox_MouseWheel(sender, e);
		}

		private void cmbPaper_SelectedIndexChanged(object sender, EventArgs e)
		{
			// The list is filled before any project is shown.
			if (Project == null)
				return;
			Project.SetPaper(CMain.FindPaper((string)cmbPaper.SelectedItem, 0, 0));
			UpdateSelDrawArea();
		}

		/// <summary>
		/// The tool buttons without a handler of their own carry their tool number in Tag.
		/// </summary>
		private void OnClick_Tool(object sender, EventArgs e)
		{
			txtInfo.Text = CMain.SetActTool((int)(ETool)((ToolStripItem)sender).Tag);
		}

		private ToolStripButton CreateButton(string sText, EventHandler handler, object tag = null)
		{
			ToolStripButton b = new ToolStripButton(sText);
			b.DisplayStyle = ToolStripItemDisplayStyle.ImageAndText;
			b.Tag = tag;
			b.Click += handler;
			return b;
		}

		private void InitializeComponent()
		{
			components = new System.ComponentModel.Container();
			toolStripContainer = new ToolStripContainer();
			toolStripMain = new ToolStrip();
			toolStripDraw = new ToolStrip();
			splitContainer = new SplitContainer();
			pbDrawArea = new PictureBox();
			txtInfo = new TextBox();
			printDialog = new PrintDialog();
			cmbProject = new ToolStripComboBox();
			cmbPaper = new ToolStripComboBox();
			toolStripLabel3 = new ToolStripLabel(Properties.Resources.View);
			toolStripComboBox1 = new ToolStripComboBox();
			toolStripSeparator1 = new ToolStripSeparator();
			toolStripSeparator2 = new ToolStripSeparator();
			toolStripSeparator3 = new ToolStripSeparator();

			toolStripButton1 = CreateButton("Redraw", RedrawButton_Click);
			toolStripButton2 = CreateButton(Properties.Resources.Print, OnClick_Print);
			toolStripButton3 = CreateButton(Properties.Resources.Save, OnClick_MDPrint);
			toolStripButton4 = CreateButton("Settings", OnClick_Settings);
			toolStripButton12 = CreateButton("Portrait", null);
			toolStripButton13 = CreateButton("Landscape", null);
			toolStripButton5 = CreateButton(Properties.Resources.ObjectManipulation, OnClick_StandardTool);
			toolStripButton20 = CreateButton("Nodes", OnClick_Tool, ETool.ET_NodeSelection);
			toolStripButton6 = CreateButton(Properties.Resources.Point, OnClick_Tool, ETool.ET_DrawPoint);
			toolStripButton7 = CreateButton(Properties.Resources.Line, OnClick_LineTool);
			toolStripButton8 = CreateButton(Properties.Resources.Polyline, OnClick_Tool, ETool.ET_DrawPolyline);
			toolStripButton9 = CreateButton(Properties.Resources.Rectangle, OnClick_BoxTool);
			toolStripButton10 = CreateButton(Properties.Resources.Ellipse, OnClick_EllipseTool);
			toolStripButton30 = CreateButton(Properties.Resources.Text, OnClick_TextTool);
			toolStripButton31 = CreateButton(Properties.Resources.View, OnClick_Tool, ETool.ET_DrawView);

			toolStripContainer.SuspendLayout();
			splitContainer.SuspendLayout();
			SuspendLayout();

			cmbProject.DropDownStyle = ComboBoxStyle.DropDownList;
			cmbProject.DropDownClosed += cmbProject_DropDownClosed;
			cmbPaper.DropDownStyle = ComboBoxStyle.DropDownList;
			cmbPaper.SelectedIndexChanged += cmbPaper_SelectedIndexChanged;
			toolStripComboBox1.DropDownStyle = ComboBoxStyle.DropDownList;
			for (int i = 0; i < s_aftScales.Length; i++)
				toolStripComboBox1.Items.Add("1:" + (1 / s_aftScales[i]).ToString("0"));
			toolStripComboBox1.SelectedIndexChanged += OnSelectedIndexChanged_DrawScale;
			toolStripButton12.CheckOnClick = true;
			toolStripButton12.Checked = true;
			toolStripButton12.CheckStateChanged += Portrait_CheckedChanged;
			toolStripButton13.CheckOnClick = true;
			toolStripButton13.CheckStateChanged += Landscape_CheckedChanged;

			toolStripMain.Items.AddRange(new ToolStripItem[] { toolStripButton1, cmbProject, toolStripSeparator1,
				toolStripButton2, toolStripButton3, toolStripButton4, toolStripSeparator2,
				toolStripButton12, toolStripButton13, cmbPaper, toolStripSeparator3, toolStripLabel3, toolStripComboBox1 });
			toolStripDraw.Items.AddRange(new ToolStripItem[] { toolStripButton5, toolStripButton20, toolStripButton6, toolStripButton7,
				toolStripButton8, toolStripButton9, toolStripButton10, toolStripButton30, toolStripButton31 });
			toolStripMain.Location = new Point(3, 0);
			toolStripDraw.Location = new Point(3, 25);

			pbDrawArea.BackColor = Color.White;
			pbDrawArea.Location = new Point(0, 0);
			pbDrawArea.Size = new Size(c_cxDrawArea, c_cyDrawArea);
			pbDrawArea.MouseMove += OnPictureBox_MouseMove;
			pbDrawArea.MouseClick += OnPictureBox_MouseClick;
			pbDrawArea.MouseDown += OnPictureBox_MouseDown;
			pbDrawArea.MouseUp += OnPictureBox_MouseUp;
			pbDrawArea.MouseDoubleClick += OnPictureBox_MouseDoubleClick;
			pbDrawArea.MouseLeave += OnPictureBox_MouseLeave;
			pbDrawArea.Paint += OnPictureBox_Paint;
			txtInfo.Dock = DockStyle.Bottom;
			txtInfo.ReadOnly = true;

			splitContainer.Dock = DockStyle.Fill;
			splitContainer.Panel1.Controls.Add(pbDrawArea);
			splitContainer.Panel1.Controls.Add(txtInfo);

			toolStripContainer.Dock = DockStyle.Fill;
			toolStripContainer.ContentPanel.Controls.Add(splitContainer);
			toolStripContainer.TopToolStripPanel.Controls.Add(toolStripDraw);
			toolStripContainer.TopToolStripPanel.Controls.Add(toolStripMain);

			AutoScaleMode = AutoScaleMode.Font;
			ClientSize = new Size(1040, 620);
			Controls.Add(toolStripContainer);
			Text = Properties.Resources.Project;
			Load += CFormApp_Load;
			Resize += CFormApp_Resize;
			splitContainer.SplitterDistance = c_cxDrawArea + 4;

			splitContainer.ResumeLayout(false);
			toolStripContainer.ResumeLayout(false);
			toolStripContainer.PerformLayout();
			ResumeLayout(false);
			PerformLayout();
		}
	}
}
