/*
 * Shows the properties of one tracked object as a two-column editor and carries edits back to it.
 * Set fills a left column of name labels and a right column of text boxes, one pair per property
 * with a known type, and hooks each box so that leaving it calls WriteBack. WriteBack parses the
 * text, stores the value through SetProperty and refreshes the form, or calls Actualize to restore
 * the stored texts when parsing fails. Actualize matches boxes to properties by position, so it
 * depends on Set having built the boxes in property order.
 */
using System.Windows.Forms;
using System.Drawing;
using BraveRex.TechnicalDrawing.Object_properties;

namespace BraveRex.TechnicalDrawing
{
    public class CStdPropCtrl : ITracker
    {
        /// <summary>
        /// Host panel passed to the constructor; WriteBack uses it to find the form to refresh.
        /// </summary>
        protected Panel PntPanel;
        protected SplitContainer sc;
        /// <summary>
        /// Name labels go into LeftPanel and value boxes into RightPanel, both added in property
        /// order; Actualize relies on that order to find each box.
        /// </summary>
        protected Panel LeftPanel;
        protected Panel RightPanel;

        /// <summary>
        /// Object being edited; null until Set is called with an object, and set back to null by
        /// Set(null).
        /// </summary>
        protected ITrackable oTracked;

        /// <summary>
        /// Builds the two columns, names and values, inside the given panel.
        /// </summary>
        public CStdPropCtrl(Panel PntPanel)
        {
            this.PntPanel = PntPanel;
            sc = new SplitContainer();
            sc.Dock = DockStyle.Fill;
            PntPanel.Controls.Add(sc);
            LeftPanel = sc.Panel1;
            RightPanel = sc.Panel2;
        }

        public ITrackable Tracked
        {
            get { return oTracked; }
        }

        public void Set(ITrackable o)
        {
            // Old controls are dropped first, so switching objects or passing null leaves both
            // columns empty.
            LeftPanel.Controls.Clear();
            RightPanel.Controls.Clear();

            oTracked = o;

            if (o == null)
                return;

            oTracked.Bind(this);

            int nProp = oTracked.GetPropertiesCount();

            for (int i = 0; i < nProp; i++)
            {
                EPropT eT = oTracked.GetPropertyT(i);

                // Properties whose type is the enum's default value are not shown and get neither
                // a label nor a box.
                if (eT == default(EPropT))
                    continue;

                CProp o_ = oTracked.GetProperty(i);

                LeftPanel.Controls.Add(CreateLabel(o_.sName, DockStyle.Top, 0, 20));

                // The loop variable is copied because the lambda below captures variables, not
                // values; capturing i would make every box write to the index i holds after the
                // loop ends, which is nProp.
                int Ix = i;
                switch (eT)
                {
                    case EPropT.EPropT_String:
                        RightPanel.Controls.Add(CreateTextBox(((CProp_String)o_).s, DockStyle.Top, 0, 20));
                        break;

                    case EPropT.EPropT_Int:
                        RightPanel.Controls.Add(CreateTextBox(((CProp_Int)o_).i.ToString(), DockStyle.Top, 0, 20));
                        break;

                    case EPropT.EPropT_Float:
                        RightPanel.Controls.Add(CreateTextBox(((CProp_Float)o_).ft.ToString(), DockStyle.Top, 0, 20));
                        break;

                    // For any other type the label stays but no box or handler is added;
                    // Actualize's default case also leaves its box counter alone, so the boxes
                    // stay in step.
                    default:
                        continue;
                }
                // An edited box writes its value back when it is left.
                RightPanel.Controls[RightPanel.Controls.Count - 1].Validated += (s, e) => WriteBack(Ix, eT, ((Control)s).Text);
            }
        }

        public Label CreateLabel(string sText, DockStyle eDS, int cx, int cy)
        {
            Label oCtrl = new Label();

            oCtrl.Dock = eDS;

            // AutoSize is off so the height passed in (20 from Set) is kept; with DockStyle.Top
            // the width follows the panel, which is why Set passes cx as 0.
            oCtrl.AutoSize = false;
            oCtrl.TextAlign = ContentAlignment.MiddleLeft;

            oCtrl.Text = sText;

            // A size of zero or less keeps the control's default size.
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
        /// Rewrites every box's text from the object's current values without rebuilding the
        /// controls; does nothing when no object is set.
        /// </summary>
        public void Actualize()
        {
            if (oTracked == null)
                return;

            int nProp = oTracked.GetPropertiesCount();
            int iBox = 0;

            for (int i = 0; i < nProp; i++)
            {
                EPropT eT = oTracked.GetPropertyT(i);

                if (eT == default(EPropT))
                    continue;

                CProp o_ = oTracked.GetProperty(i);

                // Each box is found by counting the boxes in RightPanel.Controls, so this
                // relies on the box order that Set produced.
                switch (eT)
                {
                    case EPropT.EPropT_String:
                        RightPanel.Controls[iBox++].Text = ((CProp_String)o_).s;
                        break;

                    case EPropT.EPropT_Int:
                        RightPanel.Controls[iBox++].Text = ((CProp_Int)o_).i.ToString();
                        break;

                    case EPropT.EPropT_Float:
                        RightPanel.Controls[iBox++].Text = ((CProp_Float)o_).ft.ToString();
                        break;

                    default:
                        break;
                }
            }
        }

        /// <summary>
        /// Hands an edited value to the tracked object and redraws the window; a value that does
        /// not read as a number is dropped and the box shows the stored one again.
        /// </summary>
        public void WriteBack(int Ix, EPropT eT, string sText)
        {
            // Ix and eT are the values captured when Set built the box, so the property at Ix is
            // expected to still have type eT.
            CProp o = oTracked.GetProperty(Ix);
            float ft;
            int iv;
            // Strings are taken as typed; numbers go through TryParse with the current culture, so
            // for instance "12x" in an Int box fails, the property stays as it was and Actualize
            // puts the stored number back in the box.
            if (eT == EPropT.EPropT_String)
                ((CProp_String)o).s = sText;
            else if (eT == EPropT.EPropT_Float && float.TryParse(sText, out ft))
                ((CProp_Float)o).ft = ft;
            else if (eT == EPropT.EPropT_Int && int.TryParse(sText, out iv))
                ((CProp_Int)o).i = iv;
            else
            {
                Actualize();
                return;
            }
            // The changed property object is handed back before the redraw, so the form repaints
            // with the new value.
            oTracked.SetProperty(Ix, o);
            Form f = PntPanel.FindForm();
            // FindForm returns null when the panel is not on a form; the redraw is then skipped.
            if (f != null)
                f.Refresh();
        }

        /// <summary>
        /// Empty: the controls and their handlers are only released when Set is called again.
        /// </summary>
        public void Unbind() { }
    }
}
