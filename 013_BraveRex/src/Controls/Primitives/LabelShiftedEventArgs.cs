/*
 * Event data carrying a Vector shift and a swap flag, both set in the constructor and read-only
 * afterwards.
 */
using System;
using System.Windows;

namespace BraveRex.Controls.Primitives
{
    public class LabelShiftedEventArgs : EventArgs
    {
        public LabelShiftedEventArgs(Vector shift, bool swap)
        {
            Shift = shift;
            Swap = swap;
        }

        public Vector Shift { get; private set; }

        public bool Swap { get; private set; }
    }
}
