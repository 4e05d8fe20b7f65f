/*
 * Implements a mouse-driven selection tool with a numbered state per gesture: waiting, moving or
 * resizing the selected elements of a view, and panning the page or the view being edited. DoState
 * routes each event: from state 0 to view selection or to press handling, otherwise to
 * DragUtility. DragUtility only acts on mouse moves past a small threshold, dispatches on
 * ActStateIx to one per-state handler and ends the gesture on mouse-up. Every handler works from
 * the shared reference point xRef/yRef, which is reset after each step, so each mouse move applies
 * only the change since the previous event.
 */
using System;
using BraveRex.TechnicalDrawing.Graphical_elements;
using System.Windows.Forms;
using System.Drawing;


namespace BraveRex.TechnicalDrawing.Tools
{
    public partial class CTool_ElementSelection : CTool
    {
        /// <summary>
        /// Latches true in DragUtility once a move exceeds the threshold, and is cleared only on
        /// mouse-up.
        /// </summary>
        public bool fDragging;
        /// <summary>
        /// Reference point in screen pixels: stored when a pan starts and again after every drag
        /// step, so each step applies only the delta since the previous event.
        /// </summary>
        public float xRef;
        public float yRef;
        public float xSel;
        public float ySel;
        /// <summary>
        /// State 0 waits; 1 moves, 2 to 9 resize by an edge or a corner, 10 pans the page and 11
        /// pans the view being edited.
        /// </summary>
        public CTool_ElementSelection()
        {
            // Every drag state shares this text; only the waiting state 0 gets its own text and
            // the default cursor.
            string s = BraveRex.TechnicalDrawing.Properties.Resources.ObjectManipulationTool_Step1Comment;
            // The order of these Add calls fixes the state numbers that DragUtility's switch
            // relies on, so inserting a state shifts every later index.
            coStates.Add(new CState(BraveRex.TechnicalDrawing.Properties.Resources.ObjectManipulation, Cursors.Default));
            coStates.Add(new CState(s, Cursors.SizeAll));
            coStates.Add(new CState(s, Cursors.SizeNS));
            coStates.Add(new CState(s, Cursors.SizeNS));
            coStates.Add(new CState(s, Cursors.SizeWE));
            coStates.Add(new CState(s, Cursors.SizeWE));
            coStates.Add(new CState(s, Cursors.SizeNWSE));
            coStates.Add(new CState(s, Cursors.SizeNESW));
            coStates.Add(new CState(s, Cursors.SizeNWSE));
            coStates.Add(new CState(s, Cursors.SizeNESW));
            coStates.Add(new CState(s, Cursors.Hand));
            coStates.Add(new CState(s, Cursors.Hand));
        }

        #region Operations

        /// <summary>
        /// Routes on the current state: any nonzero state goes to DragUtility, and in state 0 the
        /// EEv_MDC event toggles view editing while every other event goes to DoState_Select.
        /// </summary>
        public override int DoState(CTool.EEvent eEv, EventArgs ea, CProject prj)
        {
            // Runs before any handler can change ActStateIx during this call.
            SetCursor();
            if (ActStateIx != 0)
                return this.DragUtility(eEv, ea, prj);
            if (eEv == CTool.EEvent.EEv_MDC)
                return this.DoState_SelectView(eEv, ea, prj);
            return this.DoState_Select(eEv, ea, prj);
        }

        /// <summary>
        /// Accepts every event, so this tool never declines input.
        /// </summary>
        public override bool CheckIfAppropriate(CTool.EEvent eEv, EventArgs ea)
        {
            return true;
        }

        /// <summary>
        /// Only tests whether a view lies under the pointer: it returns 0 if none does and
        /// otherwise keeps the state, changing nothing.
        /// </summary>
        public int DoState_MoveUCS(CTool.EEvent eEv, EventArgs ea, CProject prj)
        {
            MouseEventArgs args = (MouseEventArgs)ea;
            float xScr = args.X;
            float yScr = args.Y;
            CProject.CView view = prj.FindView(xScr, yScr);

            if (view == null)
                return 0;

            return ActStateIx;
        }

        /// <summary>
        /// Moves the edit flag between views: clicking empty page ends editing, clicking the edited
        /// view toggles it off, and clicking another view hands editing to it.
        /// </summary>
        public int DoState_SelectView(CTool.EEvent eEv, EventArgs ea, CProject prj)
        {
            MouseEventArgs args = (MouseEventArgs)ea;
            float xScr = args.X;
            float yScr = args.Y;
            CProject.CView viewInEdit = null;
            // If several views carry the flag, the last one in the list wins.
            for (int i = 0; i <= prj.coViews.Count - 1; i++)
            {
                if (prj.coViews[i].fDuringEdit)
                    viewInEdit = prj.coViews[i];
            }
            CProject.CView view = prj.FindView(xScr, yScr);
            if (view == null)
            {
                if (viewInEdit != null)
                    viewInEdit.fDuringEdit = false;
                return 0;
            }
            if (viewInEdit != null && viewInEdit != view)
                viewInEdit.fDuringEdit = false;
            // Toggling rather than setting means a second click on the same view ends its editing.
            view.fDuringEdit = !view.fDuringEdit;
            // ActStateIx is always 0 when DoState routes here, so this keeps the waiting state.
            return ActStateIx;
        }

        public int DoState_Select(CTool.EEvent eEv, EventArgs ea, CProject prj)
        {
            MouseEventArgs args = (MouseEventArgs)ea;
            float xScr = args.X;
            float yScr = args.Y;
            CProject.CView view = prj.FindView(xScr, yScr);

            if (view == null || !view.fDuringEdit)
            {
                // Outside an edited view, only the middle button's press starts a pan (state 10),
                // so the click that follows its release does not start another; other events
                // return 0 on empty page or keep the current state over a view.
                if (args.Button != MouseButtons.Middle || eEv != CTool.EEvent.EEv_MD)
                    return view == null ? 0 : ActStateIx;
                xRef = xScr;
                yRef = yScr;
                ActStateIx = 10;
                return ActStateIx;
            }

            // Inside the edited view, a middle press pans that view's coordinate system (state 11)
            // rather than the page.
            if (args.Button == MouseButtons.Middle && eEv == CTool.EEvent.EEv_MD)
            {
                xRef = xScr;
                yRef = yScr;
                ActStateIx = 11;
                return ActStateIx;
            }

            // This method only ever sets states 10 and 11; other presses only adjust the
            // selection.
            if (eEv == CTool.EEvent.EEv_MD)
            {
                // A press on the view's boundary, or on a point where FindElement finds nothing,
                // clears the whole selection.
                if (view.IsIntersectingBounds(xScr, yScr) || view.FindElement(xScr, yScr, true) == null)
                    view.DeselectElements(null);
            }
            return ActStateIx;
        }

        public int DragUtility(CTool.EEvent eEv, EventArgs ea, CProject prj)
        {
            MouseEventArgs args = (MouseEventArgs)ea;
            // The pointer is taken through the relative and then the physical conversion before it
            // is compared with the reference point.
            PointF ptF = prj.ConvertScreenToRelative(args.X, args.Y);
            ptF = prj.ConvertLogicalToPhysical(ptF.X, ptF.Y);
            float dx = System.Math.Abs(xRef - ptF.X);
            float dy = System.Math.Abs(yRef - ptF.Y);

            // A second press during a gesture is ignored and the state kept.
            if (eEv == CTool.EEvent.EEv_MD)
                return ActStateIx;

            // Mouse-up ends the drag state whether or not the drag threshold was reached, so a
            // press that does not move leaves later moves without a button inert.
            if (eEv == CTool.EEvent.EEv_MU)
            {
                fDragging = false;
                ActStateIx = 0;
                return ActStateIx;
            }

            // Any event other than a mouse move leaves the state unchanged.
            if (eEv != CTool.EEvent.EEv_MM)
                return ActStateIx;

            // The threshold is 5 on either axis: dx 3 with dy 6 starts dragging, while dx 4 with
            // dy 4 does not. Once set, the flag stays on until mouse-up.
            if (!fDragging && (dx >= 5 || dy >= 5))
                fDragging = true;

            if (!fDragging)
                return ActStateIx;

            // The handlers' return values are discarded, so a handler returning 0 does not end the
            // gesture; only mouse-up resets ActStateIx.
            switch (ActStateIx)
            {
                case 1:
                    DoState_Move(eEv, ea, prj);
                    break;
                case 2:
                    DoState_ResizeHT(eEv, ea, prj);
                    break;
                case 3:
                    DoState_ResizeHB(eEv, ea, prj);
                    break;
                case 4:
                    DoState_ResizeVR(eEv, ea, prj);
                    break;
                case 5:
                    DoState_ResizeVL(eEv, ea, prj);
                    break;
                case 6:
                    DoState_ResizeDTL(eEv, ea, prj);
                    break;
                case 7:
                    DoState_ResizeDTR(eEv, ea, prj);
                    break;
                case 8:
                    DoState_ResizeDBR(eEv, ea, prj);
                    break;
                case 9:
                    DoState_ResizeDBL(eEv, ea, prj);
                    break;
                case 10:
                    DoState_MoveScreenUCS(eEv, ea, prj);
                    break;
                case 11:
                    DoState_MoveViewUCS(eEv, ea, prj);
                    break;
            }

            // Storing raw screen coordinates here matches what the resize handlers expect, since
            // they convert xRef/yRef from screen coordinates again on the next step.
            xRef = args.X;
            yRef = args.Y;
            return ActStateIx;
        }

        /// <summary>
        /// Pans the page by the pointer delta divided by the screen scale. With a scale of 2, a
        /// move of 10 pixels adds 5 to xLogRef.
        /// </summary>
        public int DoState_MoveScreenUCS(CTool.EEvent eEv, EventArgs ea, CProject prj)
        {
            float scrScale;
            float xScr = 0, yScr = 0;
            scrScale = prj.Page.GetActualScreenScale();
            xScr = ((MouseEventArgs)ea).X;
            yScr = ((MouseEventArgs)ea).Y;
            prj.Page.xLogRef += (xScr - xRef) * (1 / scrScale);
            prj.Page.yLogRef += (yScr - yRef) * (1 / scrScale);
            // DragUtility overwrites the reference with the same values after this returns.
            xRef = xScr;
            yRef = yScr;
            return ActStateIx;
        }

        /// <summary>
        /// Pans the edited view's coordinate system; if no view is flagged for editing, it does
        /// nothing.
        /// </summary>
        public int DoState_MoveViewUCS(CTool.EEvent eEv, EventArgs ea, CProject prj)
        {
            float xScr = 0, yScr = 0;
            CProject.CView view = null;
            float scale;
            xScr = ((MouseEventArgs)ea).X;
            yScr = ((MouseEventArgs)ea).Y;
            for (int i = 0; i <= prj.coViews.Count - 1; i++)
            {
                if (prj.coViews[i].fDuringEdit)
                    view = prj.coViews[i];
            }
            if (view == null)
                return 0;
            // Evaluates as ((1 / physical scale) * screen scale) / conversion factor. With scales
            // 2 and 4 and a factor of 1, this gives 2, so a 10-pixel move shifts the view's
            // coordinate system by 20.
            scale = 1 / view.GetActualPhysicalScale() * view.GetActualScreenScale() / view.GetRealConversionFactor();
            view.MoveUCS((xScr - xRef) * scale, (yScr - yRef) * scale);
            xRef = xScr;
            yRef = yScr;
            return ActStateIx;
        }

        /// <summary>
        /// Shifts each selected element by the pointer's offset in relative coordinates from the
        /// stored reference; if no view lies at that point, nothing moves.
        /// </summary>
        public int DoState_Move(CTool.EEvent eEv, EventArgs ea, CProject prj)
        {
            PointF ptF = new PointF();
            CProject.CView view = null;
            int i;
            ptF = prj.ConvertScreenToRelative(((MouseEventArgs)ea).X, ((MouseEventArgs)ea).Y);
            // The lookup uses the converted relative point, not raw screen pixels.
            view = prj.FindView(ptF.X, ptF.Y);
            if (view == null)
                return 0;
            for (i = 0; i <= view.coSelectedElementIxs.Count - 1; i++)
            {
                view.coElements[(view.coSelectedElementIxs[i])].MoveBy(ptF.X - xRef, ptF.Y - yRef);
            }
            return ActStateIx;
        }

        /// <summary>
        /// Each resize handler works on the active view from GetActView, not on the view under the
        /// pointer. It converts both the pointer and the reference through the same two conversions
        /// and divides their difference by view.ftScale.
        /// </summary>
        public int DoState_ResizeHT(CTool.EEvent eEv, EventArgs ea, CProject prj)
        {
            CProject.CView view = prj.GetActView();
            PointF xyScr = prj.ConvertScreenToRelative(((MouseEventArgs)ea).X, ((MouseEventArgs)ea).Y);
            xyScr = prj.ConvertLogicalToPhysical(xyScr.X, xyScr.Y);
            float yAct = xyScr.Y;
            PointF xyRef = prj.ConvertScreenToRelative(xRef, yRef);
            xyRef = prj.ConvertLogicalToPhysical(xyRef.X, xyRef.Y);
            float yStart = xyRef.Y;
            for (int i = 0; i <= view.coSelectedElementIxs.Count - 1; i++)
            {
                // Example: yStart 50, yAct 40 and ftScale 2 give ResizeV(5, 1). The flag 1 here,
                // against -1 with the opposite difference in DoState_ResizeHB, tells ResizeV which
                // edge the amount applies to.
                view.coElements[(view.coSelectedElementIxs[i])].ResizeV((float)((yStart - yAct) / view.ftScale), 1);
            }
            return ActStateIx;
        }

        public int DoState_ResizeHB(CTool.EEvent eEv, EventArgs ea, CProject prj)
        {
            CProject.CView view = prj.GetActView();
            PointF xyScr = prj.ConvertScreenToRelative(((MouseEventArgs)ea).X, ((MouseEventArgs)ea).Y);
            xyScr = prj.ConvertLogicalToPhysical(xyScr.X, xyScr.Y);
            float yAct = xyScr.Y;
            PointF xyRef = prj.ConvertScreenToRelative(xRef, yRef);
            xyRef = prj.ConvertLogicalToPhysical(xyRef.X, xyRef.Y);
            float yStart = xyRef.Y;
            for (int i = 0; i <= view.coSelectedElementIxs.Count - 1; i++)
            {
                // The same pointer motion gives the opposite amount to the top-edge handler,
                // paired with side flag -1.
                view.coElements[(view.coSelectedElementIxs[i])].ResizeV((float)((yAct - yStart) / view.ftScale), -1);
            }
            return ActStateIx;
        }

        public int DoState_ResizeVL(CTool.EEvent eEv, EventArgs ea, CProject prj)
        {
            CProject.CView view = prj.GetActView();
            PointF xyScr = prj.ConvertScreenToRelative(((MouseEventArgs)ea).X, ((MouseEventArgs)ea).Y);
            xyScr = prj.ConvertLogicalToPhysical(xyScr.X, xyScr.Y);
            float xAct = xyScr.X;
            PointF xyRef = prj.ConvertScreenToRelative(xRef, yRef);
            xyRef = prj.ConvertLogicalToPhysical(xyRef.X, xyRef.Y);
            float xStart = xyRef.X;
            for (int i = 0; i <= view.coSelectedElementIxs.Count - 1; i++)
            {
                // The difference is xStart minus xAct, paired with side flag -1. DoState_ResizeVR
                // uses the reverse difference with flag 1.
                view.coElements[(view.coSelectedElementIxs[i])].ResizeH((float)((xStart - xAct) / view.ftScale), -1);
            }
            return ActStateIx;
        }

        public int DoState_ResizeVR(CTool.EEvent eEv, EventArgs ea, CProject prj)
        {
            CProject.CView view = prj.GetActView();
            PointF xyScr = prj.ConvertScreenToRelative(((MouseEventArgs)ea).X, ((MouseEventArgs)ea).Y);
            xyScr = prj.ConvertLogicalToPhysical(xyScr.X, xyScr.Y);
            float xAct = xyScr.X;
            PointF xyRef = prj.ConvertScreenToRelative(xRef, yRef);
            xyRef = prj.ConvertLogicalToPhysical(xyRef.X, xyRef.Y);
            float xStart = xyRef.X;
            for (int i = 0; i <= view.coSelectedElementIxs.Count - 1; i++)
            {
                // Example: xStart 10, xAct 16 and ftScale 3 give ResizeH(2, 1).
                view.coElements[(view.coSelectedElementIxs[i])].ResizeH((float)((xAct - xStart) / view.ftScale), 1);
            }
            return ActStateIx;
        }

        public int DoState_ResizeDTL(CTool.EEvent eEv, EventArgs ea, CProject prj)
        {
            CProject.CView view = prj.GetActView();
            PointF xyScr = prj.ConvertScreenToRelative(((MouseEventArgs)ea).X, ((MouseEventArgs)ea).Y);
            xyScr = prj.ConvertLogicalToPhysical(xyScr.X, xyScr.Y);
            float xAct = xyScr.X;
            float yAct = xyScr.Y;
            PointF xyRef = prj.ConvertScreenToRelative(xRef, yRef);
            xyRef = prj.ConvertLogicalToPhysical(xyRef.X, xyRef.Y);
            float xStart = xyRef.X;
            float yStart = xyRef.Y;
            for (int i = 0; i <= view.coSelectedElementIxs.Count - 1; i++)
            {
                // The two flags give the horizontal side (-1 here, as for the left edge) and the
                // vertical side (1, as for the top edge). The amount differences follow the
                // matching single-edge handlers.
                view.coElements[(view.coSelectedElementIxs[i])].ResizeD((float)((xStart - xAct) / view.ftScale), (float)((yStart - yAct) / view.ftScale), -1, 1);
            }
            return ActStateIx;
        }

        public int DoState_ResizeDTR(CTool.EEvent eEv, EventArgs ea, CProject prj)
        {
            CProject.CView view = prj.GetActView();
            PointF xyScr = prj.ConvertScreenToRelative(((MouseEventArgs)ea).X, ((MouseEventArgs)ea).Y);
            xyScr = prj.ConvertLogicalToPhysical(xyScr.X, xyScr.Y);
            float xAct = xyScr.X;
            float yAct = xyScr.Y;
            PointF xyRef = prj.ConvertScreenToRelative(xRef, yRef);
            xyRef = prj.ConvertLogicalToPhysical(xyRef.X, xyRef.Y);
            float xStart = xyRef.X;
            float yStart = xyRef.Y;
            for (int i = 0; i <= view.coSelectedElementIxs.Count - 1; i++)
            {
                // The horizontal amount and flag match DoState_ResizeVR, and the vertical ones
                // match DoState_ResizeHT.
                view.coElements[(view.coSelectedElementIxs[i])].ResizeD((float)((xAct - xStart) / view.ftScale), (float)((yStart - yAct) / view.ftScale), 1, 1);
            }
            return ActStateIx;
        }

        public int DoState_ResizeDBR(CTool.EEvent eEv, EventArgs ea, CProject prj)
        {
            CProject.CView view = prj.GetActView();
            PointF xyScr = prj.ConvertScreenToRelative(((MouseEventArgs)ea).X, ((MouseEventArgs)ea).Y);
            xyScr = prj.ConvertLogicalToPhysical(xyScr.X, xyScr.Y);
            float xAct = xyScr.X;
            float yAct = xyScr.Y;
            PointF xyRef = prj.ConvertScreenToRelative(xRef, yRef);
            xyRef = prj.ConvertLogicalToPhysical(xyRef.X, xyRef.Y);
            float xStart = xyRef.X;
            float yStart = xyRef.Y;
            for (int i = 0; i <= view.coSelectedElementIxs.Count - 1; i++)
            {
                // The horizontal amount and flag match DoState_ResizeVR, and the vertical ones
                // match DoState_ResizeHB.
                view.coElements[(view.coSelectedElementIxs[i])].ResizeD((float)((xAct - xStart) / view.ftScale), (float)((yAct - yStart) / view.ftScale), 1, -1);
            }
            return ActStateIx;
        }

        public int DoState_ResizeDBL(CTool.EEvent eEv, EventArgs ea, CProject prj)
        {
            CProject.CView view = prj.GetActView();
            PointF xyScr = prj.ConvertScreenToRelative(((MouseEventArgs)ea).X, ((MouseEventArgs)ea).Y);
            xyScr = prj.ConvertLogicalToPhysical(xyScr.X, xyScr.Y);
            float xAct = xyScr.X;
            float yAct = xyScr.Y;
            PointF xyRef = prj.ConvertScreenToRelative(xRef, yRef);
            xyRef = prj.ConvertLogicalToPhysical(xyRef.X, xyRef.Y);
            float xStart = xyRef.X;
            float yStart = xyRef.Y;
            for (int i = 0; i <= view.coSelectedElementIxs.Count - 1; i++)
            {
                // The horizontal amount and flag match DoState_ResizeVL, and the vertical ones
                // match DoState_ResizeHB.
                view.coElements[(view.coSelectedElementIxs[i])].ResizeD((float)((xStart - xAct) / view.ftScale), (float)((yAct - yStart) / view.ftScale), -1, -1);
            }
            return ActStateIx;
        }

        #endregion
    }
}
