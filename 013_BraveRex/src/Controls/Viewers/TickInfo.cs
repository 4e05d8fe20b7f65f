/*
 * Draws one tick mark and a companion label line, both centred on a point, on a scale built from
 * segments. Each tick takes its direction from the segment before it, or from the one after it
 * when there is none before. AnimateTo moves both lines with a duration and easing function, and
 * Displace sets them at once. The segments and Origin must be set before either call. Ticks count
 * as equal when their origin and both segments match.
 */
using System;
using System.Windows;
using System.Windows.Media;
using System.Windows.Media.Animation;
using BraveRex.Common;
using BraveRex.Extensions;
using ScaleSegment = BraveRex.Controls.Primitives.IDimension;

namespace BraveRex.Controls.Viewers
{
    /// <summary>
    /// Equality is value-based, so two separate instances at the same point between the same
    /// segments compare equal.
    /// </summary>
    internal class TickInfo: IEquatable<TickInfo>
    {
        private readonly RotateTransform _RotateTransform;
        private readonly LineGeometry _Tick;
        private readonly LineGeometry _Label;
        private readonly Vector _Units;

        /// <summary>
        /// Only Origin is set here, and both lines start empty. They get their points from the
        /// first AnimateTo or Displace.
        /// </summary>
        internal TickInfo(Point position, double thickness = 3)
        {
            _RotateTransform = new RotateTransform();
            _Tick = new LineGeometry();
            _Label = new LineGeometry();
            _Units = new Vector(1, 1);

            // Both lines sit in one GeometryGroup, so a single Geometry shows the tick and the
            // label together.
            var group = new GeometryGroup();
            group.Children.Add(_Tick);
            group.Children.Add(_Label);

            Geometry = group;
            Origin = position;
        }

        internal Point Origin { get; set; }

        internal ScaleSegment PreviousSegment { get; set; }

        internal ScaleSegment NextSegment { get; set; }

        internal Geometry Geometry { get; private set; }

        internal void AnimateTo(double offset, Duration duration, IEasingFunction easingFunction)
        {
            Vector direction;

            // The previous segment takes priority. With no segment on either side the call returns
            // and leaves both lines as they were.
            if (PreviousSegment != null)
            {
                direction = PreviousSegment.Vector.Normalise();
            }
            else if (NextSegment != null)
            {
                direction = NextSegment.Vector.Normalise();
            }
            else
            {
                return;
            }

            // The tick is centred on Origin with length 2 × offset. For example, Origin (10,10),
            // direction (1,0) and offset 5 give a tick from (5,10) to (15,10).
            var unitVector = direction*offset;

            _Tick.Edit(Origin - unitVector, Origin + unitVector, duration, easingFunction);

            _RotateTransform.CenterX = Origin.X;
            _RotateTransform.CenterY = Origin.Y;
            // Vector.AngleBetween returns degrees from direction to (1,1). For direction (1,0)
            // that is 45, which turns the vertical label line about Origin.
            _RotateTransform.Angle = Vector.AngleBetween(direction, _Units);

            _Label.Edit(
                _RotateTransform.Transform(new Point(Origin.X, Origin.Y - offset)),
                _RotateTransform.Transform(new Point(Origin.X, Origin.Y + offset)),
                duration,
                easingFunction);
        }

        /// <summary>
        /// Does the same work as AnimateTo with no animation. It uses the segment's Orientation as
        /// given, without normalising it.
        /// </summary>
        internal void Displace(double offset)
        {
            Vector orientation;

            if (PreviousSegment != null)
            {
                orientation = PreviousSegment.Orientation;
            }
            else if (NextSegment != null)
            {
                orientation = NextSegment.Orientation;
            }
            else
            {
                return;
            }

            var unitVector = orientation * offset;

            _Tick.StartPoint = Origin - unitVector;
            _Tick.EndPoint = Origin + unitVector;

            _RotateTransform.CenterX = Origin.X;
            _RotateTransform.CenterY = Origin.Y;
            _RotateTransform.Angle = Vector.AngleBetween(orientation, _Units);

            _Label.StartPoint = _RotateTransform.Transform(new Point(Origin.X, Origin.Y - offset));
            _Label.EndPoint = _RotateTransform.Transform(new Point(Origin.X, Origin.Y + offset));
        }

        public override bool Equals(object obj)
        {
            // The exact runtime type must match, so a subclass instance never equals a TickInfo.
            if (obj == null || GetType() != obj.GetType())
                return false;

            return Equals(obj as TickInfo);
        }

        public bool Equals(TickInfo other)
        {
            if (other == null)
                return false;

            return ReferenceEquals(this, other) || AreEqual(this, other);
        }

        private static bool AreEqual(TickInfo obj, TickInfo other)
        {
            // The segments are interface-typed, so == compares them by reference.
            return obj.Origin == other.Origin &&
                obj.PreviousSegment == other.PreviousSegment &&
                obj.NextSegment == other.NextSegment;
        }

        /// <summary>
        /// Two nulls are equal here, which lets the == operator take null operands on either side.
        /// </summary>
        public static bool Equals(TickInfo obj, TickInfo other)
        {
            if (ReferenceEquals(obj, other))
                return true;

            if (ReferenceEquals(obj, null))
                return false;

            if (ReferenceEquals(other, null))
                return false;

            return AreEqual(obj, other);
        }

        public static bool operator ==(TickInfo obj, TickInfo other)
        {
            return Equals(obj, other);
        }

        public static bool operator !=(TickInfo obj, TickInfo other)
        {
            return !(obj == other);
        }

        /// <summary>
        /// Origin is left out of the hash, and equal ticks still hash alike. If both segments are
        /// the same object, the XOR cancels to 0. It is also 0 when both are null.
        /// </summary>
        public override int GetHashCode()
        {
            var hashcode = 0;

            if (PreviousSegment != null)
            {
                hashcode ^= PreviousSegment.GetHashCode();
            }

            if (NextSegment != null)
            {
                hashcode ^= NextSegment.GetHashCode();
            }

            return hashcode;
        }
    }
}
