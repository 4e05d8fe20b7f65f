/*
 * Base state machine for tools, where coStates lists the steps and ActStateIx marks the active
 * one. Subclasses add states in their constructors and override CheckIfAppropriate and DoState;
 * the base CheckIfAppropriate accepts no event. DoState and AcceptState advance the index, wrap it
 * to 0 after the last state, and return it. A return of -1 means there are no states or the index
 * was past the end. CancelState sends the tool back to its first state.
 */
using System;
using System.Windows.Forms;
using System.Collections.Generic;

using BraveRex.TechnicalDrawing.Graphical_elements;
using BraveRex.TechnicalDrawing.Object_properties;
namespace BraveRex.TechnicalDrawing.Tools
{
    public class CTool
    {
        public List<CState> coStates;
        public int ActStateIx;

        public CTool()
        {
            coStates = new List<CState>();
            ActStateIx = 0;
        }

        public CState GetActState()
        {
            // A negative index, such as the -1 that DoState can store, is read as state 0.
            return coStates[ActStateIx <= 0 ? 0 : ActStateIx];
        }

        public virtual bool CheckIfAppropriate(EEvent eEv, EventArgs ea)
        {
            return false;
        }

        public void SetCursor()
        {
            Cursor.Current = GetActState().CursorToBeUsed;
        }

        public virtual int DoState(EEvent eEv, EventArgs ea, CProject prj)
        {
            // Defends against stupidity in the calling function
            if (coStates.Count == 0)
                return -1;

            if (ActStateIx >= coStates.Count)
                return ActStateIx = -1;

            // The state waits for the user to break it
            if (coStates[ActStateIx].fNeedExplicitCancel)
                return ActStateIx;

            // With two states, index 0 advances to 1, and index 1 wraps to 0 on the last line.
            if (ActStateIx + 1 != coStates.Count)
                return ++ActStateIx;

            return ActStateIx = 0;
        }

        /// <summary>
        /// Unlike DoState, this ignores fNeedExplicitCancel, so a state that waits for cancellation
        /// can still be advanced here.
        /// </summary>
        public virtual int AcceptState()
        {
            // Special case
            if (coStates.Count == 0)
                return -1;

            //  General case
            if (ActStateIx < coStates.Count)
            {
                if (ActStateIx + 1 != coStates.Count)
                    return ++ActStateIx;

                return ActStateIx = 0;
            }

            return ActStateIx = -1;
        }

        public virtual int CancelState()
        {
            // Never returns -1, so the tool takes events again from its first state.
            return ActStateIx = 0;
        }

        public class CState
        {
            public string sComment;
            public bool fNeedExplicitCancel;
            public Cursor CursorToBeUsed;
            public bool fAbortOnRMB;
            public bool fAbortOnEsc;

            public CState()
            {
            }

            /// <summary>
            /// By default fNeedExplicitCancel and fAbortOnRMB are false and fAbortOnEsc is true.
            /// </summary>
            public CState(
                string sComment,
                Cursor CursorToBeUsed,

                bool fNeedExplicitCancel = false,
                bool fAbortOnRMB = false,
                bool fAbortOnEsc = true)
            {
                this.sComment = sComment;
                this.CursorToBeUsed = CursorToBeUsed;
                this.fNeedExplicitCancel = fNeedExplicitCancel;
                this.fAbortOnRMB = fAbortOnRMB;
                this.fAbortOnEsc = fAbortOnEsc;
            }
        }

        public enum EEvent
        {
            EEv_MM, // Mouse move
            EEv_MC, // Mouse click
            EEv_MDC, // Mouse double click
            EEv_KC, // Key click
            EEv_MU, // Mouse up
            EEv_MD, // Mouse down
        }

    }
}
