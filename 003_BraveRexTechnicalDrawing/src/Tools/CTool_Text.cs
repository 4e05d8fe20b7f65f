using System;
using System.Windows.Forms;
using BraveRex.TechnicalDrawing.Graphical_elements;
using BraveRex.TechnicalDrawing.Properties;

namespace BraveRex.TechnicalDrawing.Tools
{
    /// <summary>
    /// One-click text tool: places a text at the click.
    /// </summary>
    public class CTool_Text : CTool
    {
        public CFont f;
        public CBrush b;

        public CTool_Text(CFont f, CBrush b)
        {
            this.f = f;
            this.b = b;
            coStates.Add(new CState(Resources.Text, Cursors.IBeam));
        }

        public override bool CheckIfAppropriate(EEvent eEv, EventArgs ea)
        {
            return eEv == EEvent.EEv_MC;
        }

        public override int DoState(EEvent eEv, EventArgs ea, CProject prj)
        {
            CProject.CView v = prj.GetActView();
            SetCursor();
            v.t_Element = new CElement_Text(null, v, Resources.Text, v.GetConvertedReferencePoint(((MouseEventArgs)ea).X, ((MouseEventArgs)ea).Y), f, b);
            prj.AcceptTemporary();
            return base.DoState(eEv, ea, prj);
        }
    }
}
