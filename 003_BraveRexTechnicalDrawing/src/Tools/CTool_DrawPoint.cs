/*
 * Single-state tool that places a point on each mouse click. The click position is converted to
 * the active view's coordinates, and a CElement_Point with the tool's pen and brush becomes the
 * view's temporary element. The project then accepts it. Any other event stores -1 as the index.
 */
using System;
using System.Windows.Forms;

using BraveRex.TechnicalDrawing.Graphical_elements;
using BraveRex.TechnicalDrawing.Object_properties;
using BraveRex.TechnicalDrawing;

namespace BraveRex.TechnicalDrawing.Tools
{
    public class CTool_DrawPoint : CTool
    {
        public CPen p;
        public CBrush b;

        public CTool_DrawPoint(CPen p, CBrush b)
        {
            this.p = p;
            this.b = b;
            coStates.Add(new CState(BraveRex.TechnicalDrawing.Properties.Resources.Point, Cursors.Cross));
        }

        public override bool CheckIfAppropriate(EEvent eEv, EventArgs ea)
        {
            return (ActStateIx == 0) && (eEv == EEvent.EEv_MC);
        }

        public override int DoState(EEvent eEv, EventArgs ea, CProject prj)
        {
            var view = prj.GetActView();

            SetCursor();

            if (eEv != EEvent.EEv_MC)
                return ActStateIx = -1;

            view.t_Element = new CElement_Point(
                null, view,
                view.GetConvertedReferencePoint(((MouseEventArgs)ea).X, ((MouseEventArgs)ea).Y),
                p, b);

            prj.AcceptTemporary();

            // From index 0 the base call wraps back to 0, because the only state needs no explicit
            // cancel, so the tool is ready for the next click.
            return base.DoState(eEv, ea, prj);
        }
    }
}
