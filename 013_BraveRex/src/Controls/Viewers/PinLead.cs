/*
 * Lays out, animates and tidies the chain of connection points (aliased here as WireJunction) that
 * the wires attached to one pin pass through. Junctions sit in a SortedSet whose comparer fixes
 * their chain order. Layout rebuilds one line per junction from the previous point, starting at
 * the pin, plus a tail line past the last junction, and records each line under the names of the
 * wires that touch it. AnimateLayout edits those same segment and tail geometries in place, so
 * Layout must have run on the current junction set first. Straighten, Collapse and MergeLooseEnds
 * change junction positions or membership between layouts.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Media;
using System.Windows.Media.Animation;
using BraveRex.Controls.Primitives;
using BraveRex.Extensions;
using WireJunction = BraveRex.Controls.Primitives.ConnectionPoint;
using WireJunctionComparer = BraveRex.Controls.Primitives.PointInfoComparer;

namespace BraveRex.Controls.Viewers
{
    /// <summary>
    /// Arranges the junctions of the wires attached to a pin along the pin's direction.
    /// </summary>
    internal class PinLead : IEquatable<PinLead>
    {
        /// <summary>
        /// Fixed at construction: only leads with this flag may have Direction reassigned, and
        /// leads with it never compare equal through Equals(PinLead).
        /// </summary>
        private readonly bool isIndirectlyConnected;

        private Vector direction;
        private LineGeometry tailLine;
        /// <summary>
        /// Maps each junction to the line ending at it, which starts at the previous junction or at
        /// the pin; rebuilt by Layout and looked up by AnimateLayout.
        /// </summary>
        protected readonly Dictionary<WireJunction, LineGeometry> segments;
        /// <summary>
        /// Pairs a wire name with a geometry; a segment is listed twice when its junction has both
        /// an input and an output wire.
        /// </summary>
        private readonly List<KeyValuePair<String, Geometry>> geometries;

        private Duration animationDuration;
        private IEasingFunction easingFunction;

        private SortedSet<WireJunction> junctions;
        private PinPoint pin;
        private Geometry outline;

        protected internal Duration AnimationDuration { get { return this.animationDuration; } set { this.animationDuration = value; } }
        protected internal IEasingFunction EasingFunction { get { return this.easingFunction; } set { this.easingFunction = value; } }
        public IEnumerable<KeyValuePair<String, Geometry>> Geometries => this.geometries;
        internal SortedSet<WireJunction> Junctions { get { return this.junctions; } private set { this.junctions = value; } }
        public PinPoint Pin { get { return this.pin; } private set { this.pin = value; } }

        public Vector Direction
        {
            get { return this.direction; }
            internal set
            {
                // Reassigning the direction of a directly connected lead throws.
                if (!this.isIndirectlyConnected)
                {
                    throw new InvalidOperationException();
                }
                this.direction = value;
            }
        }

        public Geometry Outline { get { return this.outline; } private set { this.outline = value; } }

        internal PinLead(PinPoint pin, Vector direction, bool isIndirectlyConnected)
        {
            this.segments = new Dictionary<WireJunction, LineGeometry>();
            this.geometries = new List<KeyValuePair<String, Geometry>>();
            this.Pin = pin;
            this.direction = direction;
            this.isIndirectlyConnected = isIndirectlyConnected;
            // The comparer decides the chaining order, and a junction it ranks equal to one
            // already present is not added.
            this.Junctions = new SortedSet<WireJunction>(new WireJunctionComparer());
        }

        internal void Layout(Double spacing, Double startOffset = 0.0d)
        {
            // Both collections are rebuilt from scratch so no geometry from a removed junction
            // survives.
            this.geometries.Clear();
            this.segments.Clear();
            Point start = this.Pin.Point;
            List<WireJunction> points = this.Junctions.ToList();
            for (Int32 i = 0; i < points.Count; i++)
            {
                WireJunction junction = points[i];
                junction.Layout(spacing);
                LineGeometry segment = new LineGeometry(start, junction.Point);
                this.segments.Add(junction, segment);
                if (junction.InputWire != null)
                {
                    this.geometries.Add(new KeyValuePair<String, Geometry>(junction.InputWire.Name, segment));
                    this.geometries.Add(new KeyValuePair<String, Geometry>(junction.InputWire.Name, junction.Marker));
                }
                if (junction.OutputWire != null)
                {
                    this.geometries.Add(new KeyValuePair<String, Geometry>(junction.OutputWire.Name, segment));
                    this.geometries.Add(new KeyValuePair<String, Geometry>(junction.OutputWire.Name, junction.Marker));
                }
                // The next segment starts where this one ends, so the segments join end to end
                // along the sorted junctions.
                start = junction.Point;
            }
            // With no junctions First throws, so Layout needs at least one; startOffset moves only
            // the first segment's start along Direction, e.g. pin (0,0), direction (1,0), offset 2
            // gives (2,0).
            LineGeometry firstSegment = this.segments[points.First()];
            firstSegment.StartPoint = firstSegment.StartPoint + this.Direction * startOffset;
            // The tail reaches one spacing beyond the last junction, e.g. last at (10,0),
            // direction (1,0), spacing 5 gives (15,0).
            Point end = start + this.Direction * spacing;
            this.tailLine = new LineGeometry(start, end);
            // The tail belongs only to the wires of the last junction.
            WireJunction last = points.Last();
            if (last.InputWire != null)
            {
                this.geometries.Add(new KeyValuePair<String, Geometry>(last.InputWire.Name, this.tailLine));
            }
            if (last.OutputWire != null)
            {
                this.geometries.Add(new KeyValuePair<String, Geometry>(last.OutputWire.Name, this.tailLine));
            }
        }

        internal void AnimateLayout(Double spacing, Double startOffset = 0.0d)
        {
            // Walks the set in the same sorted order as Layout, so each looked-up segment spans
            // the same pair of points it was built for.
            using (SortedSet<WireJunction>.Enumerator enumerator = this.Junctions.GetEnumerator())
            {
                if (!enumerator.MoveNext())
                {
                    return;
                }
                WireJunction previous = enumerator.Current;
                // Matches Layout's first segment, whose start is the pin shifted by startOffset.
                GeometryAnimationExtensions.Edit(this.segments[previous], this.Pin.Point + this.Direction * startOffset, previous.Point, this.AnimationDuration, null);
                previous.AnimateLayout(spacing, this.AnimationDuration, this.EasingFunction);
                while (enumerator.MoveNext())
                {
                    WireJunction current = enumerator.Current;
                    GeometryAnimationExtensions.Edit(this.segments[current], previous.Point, current.Point, this.AnimationDuration, null);
                    current.AnimateLayout(spacing, this.AnimationDuration, this.EasingFunction);
                    previous = current;
                }
                // Same tail rule as Layout: one spacing past the last junction.
                Point end = previous.Point + this.Direction * spacing;
                GeometryAnimationExtensions.Edit(this.tailLine, previous.Point, end, this.AnimationDuration, null);
            }
        }

        internal void MergeLooseEnds()
        {
            // Both lists are in reverse sorted order and are paired index by index; e.g. three
            // junctions without input and two without output give two merges and leave one
            // unmatched.
            List<WireJunction> withoutInput = this.GetJunctionsWithoutInput();
            List<WireJunction> withoutOutput = this.GetJunctionsWithoutOutput();
            Int32 count = Math.Min(withoutInput.Count, withoutOutput.Count);
            for (Int32 i = 0; i < count; i++)
            {
                WireJunction start = withoutInput[i];
                WireJunction end = withoutOutput[i];
                this.Junctions.Remove(start);
                this.Junctions.Remove(end);
                // The merged junction takes the position of the one lacking an input.
                WireJunction merged = new WireJunction(start.Point, 3.0d);
                // Wires cross over: the input comes from the junction lacking an output and the
                // output from the one lacking an input.
                merged.SetInputWire(end.InputWire);
                merged.SetOutputWire(start.OutputWire);
                this.Junctions.Add(merged);
                // The wires are repointed so they no longer reference the junctions just removed.
                merged.InputWire.ConnectionPoint2 = merged;
                merged.OutputWire.ConnectionPoint1 = merged;
            }
        }

        internal Boolean Straighten(Double spacing)
        {
            Boolean changed = false;
            // Lengths are compared squared to avoid a square root; e.g. spacing 4 gives 16, so a
            // junction 3 away (9) is moved.
            Double minimumLengthSquared = spacing * spacing;
            using (SortedSet<WireJunction>.Enumerator enumerator = this.Junctions.GetEnumerator())
            {
                if (!enumerator.MoveNext())
                {
                    return false;
                }
                WireJunction previous = enumerator.Current;
                Vector offset = previous.Point - this.Pin.Point;
                // Rounding with RoundFactor keeps tiny floating point differences from counting as
                // a wrong direction or a short gap.
                if (VectorExtensions.Round(VectorExtensions.Normalise(offset), BraveRex.Constants.RoundFactor) != this.Direction
                    || MathExtensions.Round(offset.LengthSquared, BraveRex.Constants.RoundFactor) < minimumLengthSquared)
                {
                    previous.Point = this.Pin.Point + this.Direction * spacing;
                    changed = true;
                }
                while (enumerator.MoveNext())
                {
                    WireJunction current = enumerator.Current;
                    Vector delta = current.Point - previous.Point;
                    if (VectorExtensions.Round(VectorExtensions.Normalise(delta), BraveRex.Constants.RoundFactor) != this.Direction
                        || MathExtensions.Round(delta.LengthSquared, BraveRex.Constants.RoundFactor) < minimumLengthSquared)
                    {
                        current.Point = previous.Point + this.Direction * spacing;
                        changed = true;
                    }
                    // The next comparison uses this point after any move, so corrections carry
                    // down the chain in order.
                    previous = current;
                }
            }
            // True when any junction moved.
            return changed;
        }

        internal void Collapse()
        {
            foreach (WireJunction junction in this.Junctions)
            {
                // Every junction is placed on the pin point.
                junction.Point = this.Pin.Point;
            }
        }

        private List<WireJunction> GetJunctionsWithoutInput()
        {
            // Reverse puts the last junction in sorted order first.
            return this.Junctions.Where(junction => junction.InputWire == null).Reverse().ToList();
        }

        private List<WireJunction> GetJunctionsWithoutOutput()
        {
            return this.Junctions.Where(junction => junction.OutputWire == null).Reverse().ToList();
        }

        public override Int32 GetHashCode()
        {
            // The X hash fills the upper 32 bits and the Y hash the lower 32 before the pin and
            // flag hashes are folded in.
            UInt64 hash = (UInt64)this.Direction.X.GetHashCode();
            hash <<= 32;
            hash |= (UInt32)this.Direction.Y.GetHashCode();
            return hash.GetHashCode() ^ this.Pin.GetHashCode() ^ this.isIndirectlyConnected.GetHashCode();
        }

        public override Boolean Equals(Object other)
        {
            if (Object.ReferenceEquals(other, null))
            {
                return false;
            }
            if (Object.ReferenceEquals(this, other))
            {
                return true;
            }
            // Exact type match is required, so a derived lead never equals a base one.
            if (this.GetType() != other.GetType())
            {
                return false;
            }
            return this.Equals(other as PinLead);
        }

        public Boolean Equals(PinLead other)
        {
            // The pin is compared by reference, and any lead that is indirectly connected is
            // unequal here, even to itself.
            return !this.isIndirectlyConnected && !other.isIndirectlyConnected && Object.ReferenceEquals(this.Pin, other.Pin) && this.Direction == other.Direction;
        }
    }
}
