/*
 * Implements a click–drag–click tool for axis-aligned rectangles. The first click stores the
 * anchor in physical coordinates and creates a zero-size temporary rectangle in the active view.
 * Each mouse move recomputes the rectangle from the anchor and pointer so that it stays valid in
 * any drag direction. The second click commits it and returns to step 0, so the tool stays ready
 * for the next rectangle.
 */
using System;
using BraveRex.TechnicalDrawing.Graphical_elements;
using System.Drawing;
using System.Windows.Forms;
using BraveRex.TechnicalDrawing.Properties;

namespace BraveRex.TechnicalDrawing.Tools
{
    public class CTool_DrawRectangle : CTool
    {
        /// <summary>
        /// Anchor of the first click, kept in physical coordinates because every later move
        /// measures width and height against it.
        /// </summary>
        public PointF StartPt;
        public CPen p;
        public CBrush b;

        public CTool_DrawRectangle(CPen p, CBrush b)
        {
            this.p = p;
            this.b = b;
            coStates.Add(new CState(Resources.DrawRectangleTool_Step1Comment, Cursors.Cross));
            coStates.Add(new CState(Resources.DrawRectangleTool_Step2Comment, Cursors.Cross, false, true));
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
            PointF pt;
            CElement_Rectangle r;
            float f1, f2, mx, my;
            // SetCursor is skipped once ActStateIx has dropped to -1.
            if (ActStateIx >= 0)
                SetCursor();
            switch (ActStateIx)
            {
                case 0:
                    if (eEv == EEvent.EEv_MC)
                    {
                        pt = prj.ConvertScreenToRelative
                                    (((MouseEventArgs)ea).X, ((MouseEventArgs)ea).Y);
                        StartPt = prj.ConvertLogicalToPhysical(pt.X, pt.Y);
                        v.t_Element = new CElement_Rectangle
                                                 (null, v,
                                                  StartPt,
                                                  0, 0,
                                                  p, false, b);
                        return base.DoState(eEv, ea, prj);
                    }
                    break; // End of case-block 0

                default:
                    if (eEv == EEvent.EEv_MM)
                    {
                        pt = prj.ConvertScreenToRelative
                                    (((MouseEventArgs)ea).X, ((MouseEventArgs)ea).Y);
                        pt = prj.ConvertLogicalToPhysical(pt.X, pt.Y);
                        r = (CElement_Rectangle)v.t_Element; // Rectangle: Element to draw
                        f1 = pt.X;
                        f2 = pt.Y;
                        // The corner is the smaller coordinate on each axis and the size is the
                        // absolute difference; for example, StartPt (10,20) and pointer (4,30)
                        // give coPts[0] = (4,20), cx = 6, cy = 10.
                        mx = (StartPt.X > f1) ? f1 : StartPt.X;
                        my = (StartPt.Y > f2) ? f2 : StartPt.Y;
                        r.cx = (StartPt.X > f1) ? StartPt.X - f1 : f1 - StartPt.X;
                        r.cy = (StartPt.Y > f2) ? StartPt.Y - f2 : f2 - StartPt.Y;
                        r.coPts[0] = new PointF(mx, my);
                        return ActStateIx;
                    }
                    else if (eEv == EEvent.EEv_MC)
                    {
                        DoState(EEvent.EEv_MM, ea, prj);
                        prj.AcceptTemporary();
                        // Unlike the other click steps, base.DoState is not called here; the state
                        // is set straight back to 0 so a new rectangle can begin.
                        ActStateIx = 0;
                        return ActStateIx;
                    }
                    break;
            }
            ActStateIx = -1;
            return ActStateIx;
        }

        /// <summary>
        /// Cancelling also returns to the anchor-waiting step instead of -1.
        /// </summary>
        public override int CancelState()
        {
            return ActStateIx = 0;
        }
    }
}
