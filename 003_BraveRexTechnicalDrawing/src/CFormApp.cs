/*
 * Hosts the drawing window for one project at a time. The constructor builds the controls, loads
 * toolbar images and tooltips from resources, fills the paper list from the printer's paper sizes
 * and installs the given project. The held projects live in CMain.coProjects and the selected one
 * is chosen by position through CMain.ActProjectIx, while cmbProject mirrors that list by
 * position. Escape drops any temporary work and the top tool, then redraws. The static ShowDialog
 * helpers build a form and show it modally.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Printing;
using System.Windows.Forms;

using BraveRex.TechnicalDrawing.Graphical_elements;

namespace BraveRex.TechnicalDrawing
{
	public partial class CFormApp : Form
    {
        public CStdPropCtrl StdPropCtrl;
        public CFormSettings FormSettings;
        /// <summary>
        /// Stays false until the constructor has finished its setup, so code that checks it can
        /// tell whether the form is fully built.
        /// </summary>
        protected bool fInitialized;
        protected bool fPanView;
        protected Cursor OrdinaryCursor;
        protected SaveDrawFromProject fn;

        private IContainer components;
        private ToolStripButton toolStripButton1;
        private ToolStripComboBox cmbProject;
        private ToolStripButton toolStripButton2;
        private ToolStripButton toolStripButton3;
        private ToolStripButton toolStripButton4;
        private ToolStripButton toolStripButton5;
        private ToolStripSeparator toolStripSeparator1;
        private ToolStripButton toolStripButton6;
        private ToolStripButton toolStripButton7;
        private ToolStripButton toolStripButton8;
        private ToolStripSeparator toolStripSeparator2;
        private ToolStripButton toolStripButton9;
        private ToolStripButton toolStripButton10;
        private ToolStripButton toolStripButton11;
        private ToolStripSeparator toolStripSeparator3;
        private ToolStripLabel toolStripLabel1;
        private ToolStripTextBox toolStripTextBox1;
        private ToolStripLabel toolStripLabel2;
        private ToolStripTextBox toolStripTextBox2;
        private ToolStripLabel toolStripLabel3;
        private ToolStripComboBox toolStripComboBox1;
        private ToolStripTextBox toolStripTextBox3;
        private ToolStripSeparator toolStripSeparator4;
        private ToolStripButton toolStripButton12;
        private ToolStripButton toolStripButton13;
        private ToolStripSeparator toolStripSeparator5;
        private ToolStripComboBox cmbPaper;
        private ToolStripButton toolStripButton14;
        private ToolStrip toolStripMain;
        private ToolStripButton toolStripButton15;
        private PrintDialog printDialog;
        private ToolStripButton toolStripButton16;
        private PictureBox pbDrawArea;
        private ToolStripButton toolStripButton17;
        private ToolStripButton toolStripButton18;
        private ToolStripButton toolStripButton19;
        private ToolStripButton toolStripButton20;
        private ToolStripButton toolStripButton21;
        private ToolStripButton toolStripButton22;
        private ToolStripButton toolStripButton23;
        private ToolStripButton toolStripButton24;
        private ToolStripButton toolStripButton25;
        private ToolStripButton toolStripButton26;
        private ToolStripButton toolStripButton27;
        private ToolStripButton toolStripButton28;
        private ToolStripButton toolStripButton29;
        private ToolStripButton toolStripButton30;
        private SplitContainer splitContainer;
        private PictureBox pictureBox1;
        private Panel panel1;
        private PictureBox pictureBox2;
        private Panel panel2;
        private VScrollBar vScrollBar;
        private Panel panel3;
        private HScrollBar hScrollBar;
        private Panel panel4;
        private ToolStrip toolStripDraw;
        private ToolStripButton toolStripButton31;
        private ToolStripContainer toolStripContainer;
        private TextBox txtInfo;

        /// <summary>
        /// The order matters: InitializeComponent must run before any control is touched, the paper
        /// list is filled before the project is installed, and prj.Initialize() runs after
        /// SetProject but before its name is added to the combo.
        /// </summary>
        public CFormApp(CProject prj)
        {
            fInitialized=false;
            fPanView=false;
            OrdinaryCursor=Cursors.Default;
            InitializeComponent();
            StdPropCtrl=new CStdPropCtrl(splitContainer.Panel2);
            // The static tracker is overwritten by each new form, so the most recently built
            // form's property control is the one registered.
            CProject._s_oTracker=StdPropCtrl;
            toolStripButton31.Image=Properties.Resources.Button31;
            toolStripButton2.Image=Properties.Resources.Button2;
            toolStripButton3.ToolTipText=Properties.Resources.ToolTip3;
            toolStripButton4.ToolTipText=Properties.Resources.ToolTip4;
            toolStripButton5.Image=Properties.Resources.Button5;
            toolStripButton20.Image=Properties.Resources.Button20;
            toolStripButton30.Image=Properties.Resources.Button30;
            toolStripContainer.LeftToolStripPanelVisible=false;
            FormSettings=new CFormSettings();
            // The wheel handler is attached in code, after InitializeComponent has created
            // pbDrawArea.
            pbDrawArea.MouseWheel+=new MouseEventHandler(pbDrawArea_MouseWheel);
            fInitialized=true;
            InitPaperList();
            SetProject(prj,false);
            prj.Initialize();
            cmbProject.Items.Add(prj.sName);
            cmbProject.SelectedIndex=cmbProject.Items.Count-1;
        }

        private void CFormApp_Load(object sender,EventArgs e)
        {
        }

        private void RedrawButton_Click(object sender,EventArgs e)
        {
            UpdateSelDrawArea();
        }

        /// <summary>
        /// Apart from passing d to the constructor, this overload differs from the one below only
        /// in storing fn on the form before showing it.
        /// </summary>
        public static DialogResult ShowDialog(CExchangeData d,SaveDrawFromProject fn)
        {
            CFormApp form=new CFormApp(d);
            form.fn=fn;
            return form.ShowDialog();
        }

        public static DialogResult ShowDialog(CProject prj)
        {
            CFormApp form=new CFormApp(prj);
            return form.ShowDialog();
        }

        /// <summary>
        /// Layout is suspended while the combo is filled in one AddRange, then resumed.
        /// </summary>
        private void InitPaperList()
        {
            SuspendLayout();
            PrinterSettings.PaperSizeCollection pc=GetPaperSizes();
            string [] sArrayPaper=new string[pc.Count];
            for(int i=0;i<pc.Count;i++)
            {
                PaperSize fm=pc[i];
                // Each paper is stored with its longer side first, so a size reported as 827 by
                // 1169 (hundredths of an inch) becomes CPaper(name, 1169, 827), and a square size
                // passes both values unchanged.
                CMain.AddPaper(new
                    CPaper(fm.PaperName,fm.Width>=fm.Height
                    ?fm.Width:fm.Height,
                    fm.Width<=fm.Height
                    ?fm.Width:fm.Height));
                // sArrayPaper is filled at the same index as pc, so combo entry i names pc[i].
                sArrayPaper[i]=fm.PaperName;
            }
            cmbPaper.Items.AddRange(sArrayPaper);
            // GetPaperSizes never hands back an empty list, so index 0 exists.
            cmbPaper.SelectedIndex=0;
            // A default paper already set elsewhere is kept; the first stored paper is used only
            // when none exists.
            if(CMain.DefaultPaper==null)
                CMain.DefaultPaper=CMain.coPapers[0];
            ResumeLayout();
        }

        /// <summary>
        /// The base method is never called and false is returned for every key, so the form's own
        /// dialog-key handling does not run for any key.
        /// </summary>
        protected override bool ProcessDialogKey(Keys eKey)
		{
            switch(eKey)
			{
				case Keys.Escape:
                    // Escape first abandons whatever temporary work the active project holds, then
                    // resets the cursor, before the tool is dropped and the area redrawn.
                    CMain.GetActProject().AbandonTemporary();
                    Cursor.Current=Cursors.Default;
                    // Dropping the tool from the stack brings back the default one.
                    CMain.CloseTopActTool();
                    UpdateSelDrawArea();
					return false;
				default:
                    break;
            }
			return false;
        }
                
        public bool IsShown()
        {
            return Visible;
        }

        /// <summary>
        /// Returns false only for a null project; otherwise the project is added and made active
        /// and true is returned.
        /// </summary>
        public bool SetProject(CProject prj,bool fSet=true)
		{
			if(prj==null)
				return false;
			// A single held project is replaced; with zero projects nothing is removed, and with
			// two or more the new one is appended next to them.
			if(CMain.coProjects.Count==1)
				CMain.coProjects.RemoveAt(0);
			CMain.coProjects.Add(prj);
			// The newly added project always becomes the selected one, and selection is by
			// position in coProjects.
			CMain.ActProjectIx=CMain.coProjects.Count-1;
            // The constructor passes false because it adds the combo entry itself after calling
            // prj.Initialize(), so the name would otherwise appear twice. The combo follows the
            // list, so the replaced project's name goes with it.
            if(fSet)
            {
                cmbProject.Items.Clear();
                cmbProject.Items.Add(prj.sName);
                cmbProject.SelectedIndex=cmbProject.Items.Count-1;
            }
            return true;
        }

        public bool SetProject(CExchangeData d)
        {
            bool result=false;
            if(d!=null)
            {
                result = CMain.ImportExchangeData(d,pbDrawArea.Width,pbDrawArea.Height);
                // The combo gets an entry only on a successful load; on failure the list and the
                // selection stay unchanged; on success the imported project replaces the held one
                // in the combo as in the list.
                if(result)
                {
                    cmbProject.Items.Clear();
                    cmbProject.Items.Add(d.sName);
                    cmbProject.SelectedIndex=cmbProject.Items.Count-1;
                }
            }
            return result;
        }

        /// <summary>
        /// Unlike InitPaperList, this reads the sizes without storing any papers and hands back
        /// null instead of an empty list when no sizes are found.
        /// </summary>
        public static List<string> GetPaperNames()
        {
            List<string> list=new List<string>();
            PrinterSettings.PaperSizeCollection pc=GetPaperSizes();
            for(int i=0;i<pc.Count;i++)
                list.Add(pc[i].PaperName);
            return (list.Count>0)?list:null;
        }
        
        private void cmbProject_DropDownClosed(object sender,System.EventArgs e)
        {
            // SelectedIndex is -1 when nothing is selected, which would not be a valid project
            // position, so the active project is left as it is.
            if(cmbProject.SelectedIndex<0)
                return;
            // This works only while the combo entries follow the same order as coProjects.
            CMain.ActProjectIx=cmbProject.SelectedIndex;
            // The draw area is redrawn so it shows the project just chosen.
            UpdateSelDrawArea();
        }
    }
}
