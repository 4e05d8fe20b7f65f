using System.Collections.Generic;
using System.Windows;
using System.Windows.Media.Animation;
using BraveRex.Controls.Viewers;

namespace BraveRex.Controls.Primitives
{
    /// <summary>
    /// The line that stems from a pin point and carries the connection points of the dimensions
    /// measured from it. It is the <see cref="PinLead"/> of the dimension model (the drawer calls it
    /// a figure segment), under the names its callers use.
    /// </summary>
    internal class ExtensionLine : PinLead
    {
        /// <param name="isAligned">An aligned line turns with its dimension and is never shared.</param>
        internal ExtensionLine(PinPoint pinPoint, Vector orientation, bool isAligned) : base(pinPoint, orientation, isAligned)
        {
        }

        internal PinPoint PinPoint => Pin;
        internal ICollection<ConnectionPoint> ConnectionPoints => Junctions;
        internal Vector Orientation { get { return Direction; } set { Direction = value; } }
        internal Vector Vector => Direction;
        internal void SetVector(Vector vector) { Direction = vector; }

        internal Duration Duration { get { return AnimationDuration; } set { AnimationDuration = value; } }

        /// <summary>Spaces the connection points a padding apart; true when one had to move.</summary>
        internal bool Redraw(double padding) { return Straighten(padding); }
        /// <summary>Spaces the connection points again after one of them was moved outwards.</summary>
        internal void Shift(double distance) { Straighten(distance); }
        internal void ResetState() { Collapse(); }
        internal void InitializeFigure() { MergeLooseEnds(); }
        internal void InitializeGeometries(double protuberance, double padding) { Layout(protuberance, padding); }
        internal void EditGeometries(double protuberance, double padding) { AnimateLayout(protuberance, padding); }
    }
}
