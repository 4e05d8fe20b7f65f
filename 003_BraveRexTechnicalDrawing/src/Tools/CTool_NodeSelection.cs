/*
 * Selects and drags drawing elements as a two-state tool driven by mouse events through DoState. A
 * mouse-down on an element in the view under the pointer selects it, shows it in the property
 * panel and switches to state 1, while a mouse-down on empty space clears the selection. In state
 * 1 the pointer must travel 5 pixels on either axis before dragging starts; each later move shifts
 * every selected element, and mouse-up returns to state 0.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using BraveRex.TechnicalDrawing.Graphical_elements;

using BraveRex.TechnicalDrawing.Properties;

namespace BraveRex.TechnicalDrawing.Tools
{
    public class CTool_NodeSelection : CTool
    {
        /*
            Tool_NoteSelection: Node selection tool. States of the tool:
            0 - Start (wait for any mouse event)
            1 - Dragging (drag selected object(s))

            Selected objects are kept selected until a "Deselect objects" tool is used.
       */

        public EEvent eLastEv;

        /// <summary>
        /// Set once the 5-pixel threshold is crossed and cleared on the next mouse-up; decides
        /// whether a move in state 1 drags or only tests the threshold.
        /// </summary>
        public bool fDragging = false;
        /// <summary>
        /// Last pointer position, updated after every applied move so drags add small steps instead
        /// of the total distance from the press.
        /// </summary>
        public float xRef;
        public float yRef;
        public float xSel;
        public float ySel;

        public CTool_NodeSelection()
        {
            // Order matters: index 0 is the waiting state and index 1 the drag state, matching the
            // ActStateIx values used in DoState.
            coStates.Add(new CState(BraveRex.TechnicalDrawing.Properties.Resources.ObjectManipulation, Cursors.Default));
            coStates.Add(new CState(BraveRex.TechnicalDrawing.Properties.Resources.ObjectManipulationTool_Step1Comment, Cursors.SizeAll));
        }

        public override int DoState(EEvent eEv, EventArgs ea, CProject prj)
        {
            MouseEventArgs mea;
            float x, y;
            CProject.CView actv;
            CElement itmSel;
            bool f;
            int dx, dy;
            PointF po;

            // Every event is treated as a mouse event, so other EventArgs types throw here.
            mea = (MouseEventArgs)ea;
            x = mea.X; y = mea.Y;
            actv = prj.FindView(x, y);
            // With no view under the pointer, or an empty view, the tool falls back to waiting.
            if (actv == null)
            {
                ActStateIx = 0;
                return 0;
            }
            if (actv.coElements.Count == 0)
            {
                ActStateIx = 0;
                return 0;
            }
            SetCursor();
            // While waiting, only mouse-down is handled; moves and releases are ignored.
            if (ActStateIx == 0 && eEv != EEvent.EEv_MD)
            {
                return ActStateIx;
            }
            itmSel = actv.FindElement(x, y, true);

            switch (ActStateIx)
            {
                case 0:
                    f = true;
                    if (itmSel == null)
                    {
                        /* click on empty space: clear selection */
                        prj.GetActView().DeselectElements(null);
                        // The property panel is cleared only when the tracker is a CStdPropCtrl.
                        if (CProject._s_oTracker is CStdPropCtrl)
                            ((CStdPropCtrl)CProject._s_oTracker).Set(null);
                        return ActStateIx;
                    }

                    /* finally a HIT! Element has been selected! */

                    if (prj.GetActView().coSelectedElementIxs.Count > 0 && f == false)
                    {
                        prj.GetActView().DeselectElements(itmSel);
                    }
                    actv.SelectElement(itmSel);
                    // The press position is the origin for the threshold test in state 1.
                    xRef = mea.X;
                    yRef = mea.Y;
                    itmSel.fSelected = true;
                    // The property panel shows the element just selected.
                    if (CProject._s_oTracker is CStdPropCtrl)
                        ((CStdPropCtrl)CProject._s_oTracker).Set(itmSel);
                    eLastEv = eEv;

                    /* dragging may start if mouse moves with L button pressed */
                    ActStateIx = 1;
                    return 0;

                case 1:
                    if (fDragging == true)
                    {
                        // Release ends the drag and leaves elements where the last move put them.
                        if (eEv == EEvent.EEv_MU)
                        {
                            fDragging = false;
                            ActStateIx = 0;
                            return 0;
                        }
                        if (eEv == EEvent.EEv_MM)
                        {
                            /* element is being dragged */
                            /* move selected objects */

                            for (int i = 0; i < actv.coSelectedElementIxs.Count; i++)
                            {
                                // Example: xRef 100 and pointer at 104 move each element by 4,
                                // then xRef becomes 104.
                                actv.coElements[actv.coSelectedElementIxs[i]].MoveBy(mea.X - xRef, mea.Y - yRef);
                            }
                            xRef = mea.X;
                            yRef = mea.Y;
                        }
                        return 0;
                    }

                    // Release before the threshold is a plain click: the selection stays and
                    // nothing moves.
                    if (eEv == EEvent.EEv_MU)
                    {
                        ActStateIx = 0;
                        return 0;
                    }
                    if (eEv == EEvent.EEv_MM)
                    {
                        dx = System.Math.Abs((int)(xRef - mea.X));
                        dy = System.Math.Abs((int)(yRef - mea.Y));
                        // Example: press at (100,100), move to (103,106): dx 3, dy 6, so dragging
                        // starts and the elements move by (3,6) at once.
                        if (dx >= 5 || dy >= 5)
                        {
                            fDragging = true;
                            po = actv.coElements[actv.coSelectedElementIxs[0]].GetRefPoint();
                            xSel = po.X;
                            ySel = po.Y;
                            for (int i = 0; i < actv.coSelectedElementIxs.Count; i++)
                            {
                                actv.coElements[actv.coSelectedElementIxs[i]].MoveBy(mea.X - xRef, mea.Y - yRef);
                            }
                            xRef = mea.X;
                            yRef = mea.Y;
                        }
                    }
                    return 0;

                default:
                    return 0;
            }
        }

        public override bool CheckIfAppropriate(EEvent eEv, EventArgs ea)
        {
            // Accepts every event, so all filtering happens inside DoState.
            return true;
        }
    }
}
