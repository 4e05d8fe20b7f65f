using System.Windows.Forms;
using System.Drawing;
using BraveRex.TechnicalDrawing.Object_properties;

namespace BraveRex.TechnicalDrawing
{
    public class CStdPropCtrl : ITracker
    {
        protected Panel PntPanel;
        protected SplitContainer sc;
        protected Panel LeftPanel;
        protected Panel RightPanel;

        protected ITrackable oTracked;

        /// <summary>
        /// Rebuilds both columns from scratch, so any edits typed into the old boxes are dropped.
        /// Passing null leaves the panel empty and untracked.
        /// </summary>
        public void Set(ITrackable o)
        {
            LeftPanel.Controls.Clear();
            RightPanel.Controls.Clear();

            oTracked = o;

            if (o == null)
                return;

            // Binds before the rows are read, so this control is registered as the tracker of the
            // new object.
            oTracked.Bind(this);

            int nProp = oTracked.GetPropertiesCount();

            for (int i = 0; i < nProp; i++)
            {
                EPropT eT = oTracked.GetPropertyT(i);

                // Properties with the default type get neither a label nor a box.
                if (eT == default(EPropT))
                    continue;

                CProp o_ = (CProp)oTracked.GetProperty(i);

                // A label goes in the left column and its box in the right. Both are 20 high, so
                // each row lines up across the two panels.
                LeftPanel.Controls.Add(CreateLabel(o_.sName, DockStyle.Top, 0, 20));

                switch (eT)
                {
                    case EPropT.EPropT_String:
                        RightPanel.Controls.Add(CreateTextBox(((CProp_String)o_).s, DockStyle.Top, 0, 20));
                        break;

                    case EPropT.EPropT_Int:
                        RightPanel.Controls.Add(CreateTextBox(((CProp_Int)o_).i.ToString(), DockStyle.Top, 0, 20));
                        break;

                    // Any other property type gets a label with no box beside it.
                    default:
                        break;
                }
            }
        }

        public Label CreateLabel(string sText, DockStyle eDS, int cx, int cy)
        {
            Label oCtrl = new Label();

            oCtrl.Dock = eDS;

            // AutoSize is off so the fixed height of 20 applies instead of one derived from the
            // font.
            oCtrl.AutoSize = false;
            oCtrl.TextAlign = ContentAlignment.MiddleLeft;

            oCtrl.Text = sText;

            // A size of zero or less leaves that dimension to the docking and the defaults.
            if (cx > 0)
                oCtrl.Width = cx;

            if (cy > 0)
                oCtrl.Height = cy;

            return oCtrl;
        }

        public TextBox CreateTextBox(string sText, DockStyle eDS, int cx, int cy)
        {
            TextBox oCtrl = new TextBox();

            oCtrl.Dock = eDS;

            oCtrl.AutoSize = false;
            oCtrl.Text = sText;

            if (cx > 0)
                oCtrl.Width = cx;

            if (cy > 0)
                oCtrl.Height = cy;

            return oCtrl;
        }

        /// <summary>
        /// Copies the current values into the existing boxes without rebuilding them. Does nothing
        /// when no object is tracked.
        /// </summary>
        public void Actualize()
        {
            if (oTracked == null)
                return;

            int nProp = oTracked.GetPropertiesCount();

            for (int i = 0; i < nProp; i++)
            {
                EPropT eT = oTracked.GetPropertyT(i);

                if (eT == default(EPropT))
                    continue;

                CProp o_ = (CProp)oTracked.GetProperty(i);

                // Each box is found by the property's own index in RightPanel.Controls, so this
                // relies on the box order that Set produced.
                switch (eT)
                {
                    case EPropT.EPropT_String:
                        ((Control)RightPanel.Controls[i]).Text = ((CProp_String)o_).s;
                        break;

                    case EPropT.EPropT_Int:
                        ((Control)RightPanel.Controls[i]).Text = ((CProp_Int)o_).i.ToString();
                        break;

                    default:
                        break;
                }
            }
        }

        public void Unbind() { }
    }
}
