/*
 * Wraps a point that remembers its previous value and whether it has been assigned since it was
 * last checked; equality and hashing use only the current point.
 */
using System;
using System.Windows;

namespace BraveRex.Controls.Primitives
{
    public class PinPoint : IEquatable<PinPoint>
    {
        private bool _wasMoved;
        private Point _point;
        private Point _controlPoint;

        public Point Point
        {
            get { return _point; }
            // Every assignment, even of the same value, marks the pin as moved and saves the old
            // point in _controlPoint before replacing it.
            set
            {
                _wasMoved = true;
                _controlPoint = _point;
                _point = value;
            }
        }

        public PinPoint() { }

        public PinPoint(Point point)
        {
            _point = _controlPoint = point;
        }

        /// <summary>
        /// Reads and clears the moved flag, so a second call with no assignment in between returns
        /// false.
        /// </summary>
        public bool CheckWasMoved()
        {
            var result = _wasMoved;
            _wasMoved = false;
            return result;
        }

        public override int GetHashCode()
        {
            // X's hash fills the upper 32 bits and Y's the lower 32; hashing the combined ulong
            // folds them back into an int.
            ulong hash = ((ulong)Point.X.GetHashCode()) << 32;
            hash |= (uint)Point.Y.GetHashCode();
            return hash.GetHashCode();
        }

        public override bool Equals(object obj)
        {
            if (ReferenceEquals(obj, null))
                return false;
            if (ReferenceEquals(this, obj))
                return true;
            // Needs an exact type match, so a subclass instance never equals a plain PinPoint.
            if (ReferenceEquals(GetType(), obj.GetType()))
                return Equals(obj as PinPoint);
            return false;
        }

        public bool Equals(PinPoint other)
        {
            return other != null && Point.Equals(other.Point);
        }
    }
}
