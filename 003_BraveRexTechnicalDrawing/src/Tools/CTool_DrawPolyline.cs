/*
 * Implements a two-step drawing tool for a straight polyline segment. A first mouse click creates
 * a temporary polyline in the active view, anchored at the clicked reference point. Later mouse
 * moves drag its second point, and a second click fixes that point and commits the temporary
 * element through the project. Any event the current step does not handle leaves ActStateIx at -1.
 */
using System;
using BraveRex.TechnicalDrawing.Graphical_elements;
using System.Drawing;
using System.Windows.Forms;
using BraveRex.TechnicalDrawing.Properties;

namespace BraveRex.TechnicalDrawing.Tools
{
    public class CTool_DrawPolyline : CTool
    {
        public CPen p;
        public CBrush b;

        public CTool_DrawPolyline(CPen p, CBrush b)
        {
            this.p = p;
            this.b = b;
            // Step 0 waits for the anchor click, and step 1 tracks the pointer until the closing
            // click; CCheckIfAppropriate and DoState both index these two entries through
            // ActStateIx.
            coStates.Add(new CState(Resources.DrawLineTool_Step1Comment, Cursors.Cross));
            coStates.Add(new CState(Resources.DrawLineTool_Step2Comment, Cursors.Cross, false, true));
        }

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
            CProject.CView v = prj.GetActView();
            CElement_Polyline pl;
            SetCursor();
            switch (ActStateIx)
            {
                case 0:
                    if (eEv == EEvent.EEv_MC)
                    {
                        // The new element becomes the view's temporary element, which the later
                        // mouse moves edit and AcceptTemporary commits.
                        v.t_Element = new CElement_Polyline(null, v, v.GetConvertedReferencePoint(((MouseEventArgs)ea).X, ((MouseEventArgs)ea).Y), p, false, b);
                        return base.DoState(eEv, ea, prj);
                    }
                    break;

                default:
                    if (eEv == EEvent.EEv_MM)
                    {
                        // The polyline is created with two points, so coPts[1] exists.
                        pl = (CElement_Polyline)v.t_Element;
                        pl.coPts[1] = v.GetConvertedReferencePoint(((MouseEventArgs)ea).X, ((MouseEventArgs)ea).Y);
                        return ActStateIx;
                    }
                    else if (eEv == EEvent.EEv_MC)
                    {
                        // The move handler is replayed with the click's arguments so the committed
                        // end point is exactly where the click happened, even if no move arrived
                        // after the last drag.
                        DoState(EEvent.EEv_MM, ea, prj);
                        prj.AcceptTemporary();
                        return base.DoState(eEv, ea, prj);
                    }
                    break;
            }
            ActStateIx = -1;
            return ActStateIx;
        }
    }
}
