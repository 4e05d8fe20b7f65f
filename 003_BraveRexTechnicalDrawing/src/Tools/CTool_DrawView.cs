/*
 * Implements a two-step tool that outlines a view frame on the project page in raw mouse
 * coordinates, with no conversion to logical or physical coordinates. The first click places a
 * zero-size temporary view on prj.t_View. Mouse moves then set its width and height relative to
 * that corner, and a second click commits it with AcceptTemporary.
 */
using System;
using BraveRex.TechnicalDrawing.Graphical_elements;
using System.Windows.Forms;
using BraveRex.TechnicalDrawing.Properties;

namespace BraveRex.TechnicalDrawing.Tools
{
    public class CTool_DrawView : CTool
    {
        public CPen p;

        public CTool_DrawView(CPen p)
        {
            this.p = p;
            coStates.Add(new CState(Resources.DrawViewTool_Step1Comment, Cursors.Cross));
            coStates.Add(new CState(Resources.DrawViewTool_Step2Comment, Cursors.Cross, false, true));
        }

        public override bool CheckIfAppropriate(EEvent eEv, EventArgs ea)
        {
            switch (ActStateIx)
            {
                case 0:
                    return ((eEv == EEvent.EEv_MC));

                case 1:
                    return ((eEv == EEvent.EEv_MM) || (eEv == EEvent.EEv_MC));
            }
            return false;
        }
        public override int DoState(EEvent eEv, EventArgs ea, CProject prj)
        {
            float x, y, sx, sy;
            CElement_View v;
            SetCursor();
            switch (ActStateIx)
            {
                case 0:
                    if (eEv == EEvent.EEv_MC)
                    {
                        // The frame is stored on the project's t_View rather than on an active
                        // view's temporary element, and its corner is the unconverted click
                        // location.
                        prj.t_View = new CElement_View(null, prj.Page, ((MouseEventArgs)ea).Location, 0, 0, p);
                        return base.DoState(eEv, ea, prj);
                    }
                    break;

                default:
                    if (eEv == EEvent.EEv_MM)
                    {
                        x = ((MouseEventArgs)ea).X;
                        y = ((MouseEventArgs)ea).Y;
                        v = prj.t_View;
                        sx = v.coPts[0].X;
                        sy = v.coPts[0].Y;
                        // Size is pointer minus corner without normalising, so dragging left or up
                        // gives a negative cx or cy, for example corner (50,50) with pointer
                        // (30,80) gives cx = -20 and cy = 30.
                        prj.t_View.cx = x - sx;
                        prj.t_View.cy = y - sy;
                        return ActStateIx;
                    }
                    else if (eEv == EEvent.EEv_MC)
                    {
                        // The move step is replayed with the click's position so the committed
                        // size matches the final click.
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
