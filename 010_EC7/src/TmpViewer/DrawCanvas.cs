/*
 * A WPF Canvas whose DrawDataUpdate call notifies subscribers, passing itself as sender, that
 * drawing data changed.
 */
using System;
using System.Windows.Controls;

namespace EC7.TmpViewer
{
    public class DrawCanvas : Canvas
    {
        public event EventHandler DrawDataUpdated;

        public void DrawDataUpdate()
        {
            // With no subscribers the delegate is null, so the call does nothing.
            if (DrawDataUpdated != null)
            {
                DrawDataUpdated(this, new EventArgs());
            }
        }
    }
}
