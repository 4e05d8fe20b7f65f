using System;
using BraveRex.TechnicalDrawing.Graphical_elements;
using System.Drawing;
using System.Windows.Forms;
using BraveRex.TechnicalDrawing.Properties;

namespace BraveRex.TechnicalDrawing.Tools
{
    /// <summary>
    /// Two-click tool: the first click creates a temporary polyline, mouse moves drag its second
    /// point, and a second click commits it.
    /// </summary>
    public class CTool_DrawPolyline : CTool
    {
        public CPen p;
        public CBrush b;

        public override bool CheckIfAppropriate(EEvent eEv, EventArgs ea)
        {
            switch (ActStateIx)
            {
                case 0:
                    return (eEv == EEvent.EEv_MC);

                case 1:
                    return ((eEv == EEvent.EEv_MM) || (eEv == EEvent.EEv_MC));
            }
            return false;
        }
        public override int DoState(EEvent eEv, EventArgs ea, CProject prj)
        {
            CProject.CView v = (CProject.CView)prj.GetActView();
            CElement_Line pl;
            SetCursor();
            switch (ActStateIx)
            {
                case 0:
                    if (eEv == EEvent.EEv_MC)
                    {
                        // The temporary element is stored on the active view so later moves and
                        // AcceptTemporary can reach it.
                        v.t_Element = new CElement_Polyline(null, v, ((MouseEventArgs)ea).Location, p, false, b);
                        return base.DoState(eEv, ea, prj);
                    }
                    break;

                default:
                    if (eEv == EEvent.EEv_MM)
                    {
                        // The element is created as a CElement_Polyline but read here as a
                        // CElement_Line, so coPts[1] must exist on the created element.
                        pl = (CElement_Line)v.t_Element;
                        pl.coPts[1] = new Point(((MouseEventArgs)ea).X, ((MouseEventArgs)ea).Y);
                        return ActStateIx;
                    }
                    else if (eEv == EEvent.EEv_MC)
                    {
                        // Replays the move handler first so the committed end point is the click
                        // location, not the last move position.
                        DoState(EEvent.EEv_MM, ea, prj);
                        prj.AcceptTemporary();
                        return base.DoState(eEv, ea, prj);
                    }
                    break;
            }
            // Any unexpected event ends the tool with state -1.
            ActStateIx = -1;
            return ActStateIx;
        }
    }
}
