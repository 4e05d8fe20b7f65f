using System;
using System.Drawing;
using System.Windows.Forms;
using BraveRex.TechnicalDrawing.Graphical_elements;
using BraveRex.TechnicalDrawing.Properties;

namespace BraveRex.TechnicalDrawing.Tools
{
    /// <summary>
    /// Two-click ellipse tool: the first click sets the centre, mouse moves set the radii and a
    /// second click commits it.
    /// </summary>
    public class CTool_DrawEllipse : CTool
    {
        public CPen p;
        public CBrush b;

        public CTool_DrawEllipse(CPen p, CBrush b)
        {
            this.p = p;
            this.b = b;
            coStates.Add(new CState(Resources.Ellipse, Cursors.Cross));
            coStates.Add(new CState(Resources.Ellipse, Cursors.Cross, false, true));
        }

        public override bool CheckIfAppropriate(EEvent eEv, EventArgs ea)
        {
            return eEv == EEvent.EEv_MC || (ActStateIx == 1 && eEv == EEvent.EEv_MM);
        }

        public override int DoState(EEvent eEv, EventArgs ea, CProject prj)
        {
            CProject.CView v = prj.GetActView();
            PointF pt = v.GetConvertedReferencePoint(((MouseEventArgs)ea).X, ((MouseEventArgs)ea).Y);
            SetCursor();
            if (ActStateIx == 0)
            {
                v.t_Element = new CElement_Ellipse(null, v, pt, 0, 0, p, false, b);
                return base.DoState(eEv, ea, prj);
            }
            CElement_Ellipse el = (CElement_Ellipse)v.t_Element;
            el.xR = System.Math.Abs(pt.X - el.coPts[0].X);
            el.yR = System.Math.Abs(pt.Y - el.coPts[0].Y);
            if (eEv != EEvent.EEv_MC)
                return ActStateIx;
            prj.AcceptTemporary();
            return base.DoState(eEv, ea, prj);
        }
    }
}
