using System.Windows;
using System.Windows.Media;
using System.Windows.Media.Animation;
using BraveRex.Controls.Viewers;

namespace BraveRex.Controls.Primitives
{
    /// <summary>
    /// The point where a dimension line meets its extension line (or its pin), drawn as a tick.
    /// It is the <see cref="TickInfo"/> of the dimension model, under the names its callers use:
    /// the dimension ending here is the previous one (the wire coming in), the dimension starting
    /// here is the next one (the wire going out).
    /// </summary>
    internal class ConnectionPoint : TickInfo
    {
        internal ConnectionPoint(Point point, double thickness) : base(point, thickness)
        {
        }

        internal Point Point { get { return Origin; } set { Origin = value; } }
        internal Point Location { get { return Origin; } set { Origin = value; } }

        internal IDimension PreviousDimension { get { return PreviousSegment; } set { PreviousSegment = value; } }
        internal IDimension NextDimension { get { return NextSegment; } set { NextSegment = value; } }
        internal IDimension Previous => PreviousSegment;
        internal IDimension Next => NextSegment;
        internal IDimension StartDimension => NextSegment;
        internal IDimension EndDimension => PreviousSegment;
        internal IDimension InputWire => PreviousSegment;
        internal IDimension OutputWire => NextSegment;
        internal void SetStartDimension(IDimension dimension) { NextSegment = dimension; }
        internal void SetEndDimension(IDimension dimension) { PreviousSegment = dimension; }
        internal void SetInputWire(IDimension dimension) { PreviousSegment = dimension; }
        internal void SetOutputWire(IDimension dimension) { NextSegment = dimension; }

        internal Geometry Marker => Geometry;

        /// <summary>Places the tick at once: it reaches the protuberance to both sides of the point.</summary>
        internal double Protuberance { set { Displace(value); } }
        internal void Layout(double spacing) { Displace(spacing); }

        internal void EditProtuberance(double protuberance, Duration duration, IEasingFunction easingFunction) { AnimateTo(protuberance, duration, easingFunction); }
        internal void AnimateLayout(double spacing, Duration duration, IEasingFunction easingFunction) { AnimateTo(spacing, duration, easingFunction); }
    }
}
