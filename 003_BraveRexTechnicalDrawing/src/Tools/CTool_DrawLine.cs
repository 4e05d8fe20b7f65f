using System;
using System.Windows.Forms;
using System.Drawing;

using BraveRex.TechnicalDrawing.Graphical_elements;
using BraveRex.TechnicalDrawing.Object_properties;

namespace BraveRex.TechnicalDrawing.Tools
{
    public class CTool_DrawLine : CTool
    {
        public CPen p;

        public CTool_DrawLine(CPen p)
        {
            this.p = p;
            coStates.Add(new CState(BraveRex.TechnicalDrawing.Properties.Resources.DrawLineTool_Step1Comment, Cursors.Cross));
            coStates.Add(new CState(BraveRex.TechnicalDrawing.Properties.Resources.DrawLineTool_Step2Comment, Cursors.Cross, false, true));
        }

        /// <summary>
        /// While a line is in progress, mouse moves are wanted too so the end point can follow the
        /// pointer.
        /// </summary>
        public override bool CheckIfAppropriate(EEvent eEv, EventArgs ea)
        {
            switch (ActStateIx)
            {
                case 0:
                    return eEv == EEvent.EEv_MC;

                case 1:
                    return eEv == EEvent.EEv_MC || eEv == EEvent.EEv_MM;
            }

            return false;
        }

        public override int DoState(EEvent eEv, EventArgs ea, CProject prj)
        {
            var view = prj.GetActView();

            SetCursor();

            if (ActStateIx == 0)
            {
                // The first click starts a new line
                if (eEv != EEvent.EEv_MC)
                    return ActStateIx = -1;

                // The temporary line starts at the click, in the view's own coordinates; state 1
                // moves its second point, so coPts must hold at least two points.
                view.t_Element = new CElement_Line(null, view, view.GetConvertedReferencePoint(((MouseEventArgs)ea).X, ((MouseEventArgs)ea).Y), p);

                return base.DoState(eEv, ea, prj);
            }

            switch (eEv)
            {
                case EEvent.EEv_MM:
                    {
                        // The end point follows the mouse
                        ((CElement_Line)view.t_Element).coPts[1] =
                            view.GetConvertedReferencePoint(
                                ((MouseEventArgs)ea).X,
                                ((MouseEventArgs)ea).Y);
                        return ActStateIx;
                    }

                case EEvent.EEv_MC:
                    {
                        // The second click places the end point and accepts the line
                        DoState(EEvent.EEv_MM, ea, prj);
                        // Must follow the end point update, otherwise the line is accepted with
                        // its last hover position.
                        prj.AcceptTemporary();
                        return base.DoState(eEv, ea, prj);
                    }

                default:
                    return ActStateIx = -1;
            }
        }

    }
}
