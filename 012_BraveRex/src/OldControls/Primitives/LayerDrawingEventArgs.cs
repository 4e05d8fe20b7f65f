/*
 * Carries a drawing name on a routed event; each constructor stores the name once, and the private
 * setter keeps it unchanged for handlers afterwards.
 */
using System.Windows;

namespace BraveRex.OldControls.Primitives
{
    /// <summary>
    /// Event arguments for named drawings on a layer
    /// </summary>
    public class LayerDrawingEventArgs : System.Windows.RoutedEventArgs
    {

        /// <summary>
        /// Leaves RoutedEvent and Source unset, so the caller assigns them before raising.
        /// </summary>
        public LayerDrawingEventArgs(string drawingName) : base()
        {
            this.DrawingName = drawingName;
        }

        public LayerDrawingEventArgs(RoutedEvent routedEvent, string drawingName) : this(routedEvent, null, drawingName)
        {
        }
        public LayerDrawingEventArgs(RoutedEvent routedEvent, object source, string drawingName) : base(routedEvent, source)
        {
            this.DrawingName = drawingName;
        }
       
        private string _drawingName;
        /// <summary>
        /// May be null, since no constructor checks the name it is given.
        /// </summary>
        public string DrawingName
        {
            get { return _drawingName; }
            private set { _drawingName = value; }
        }
    }
}
