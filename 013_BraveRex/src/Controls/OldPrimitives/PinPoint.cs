using System;
using System.Windows;

namespace BraveRex.Controls.OldPrimitives
{
    /// <summary>
    /// Represents a single point.
    /// </summary>
    public class PinPoint : IEquatable<PinPoint>
    {
        #region Private Data

        /// <summary>
        /// Defines if the point was moved.
        /// </summary>
        bool wasMoved;

        /// <summary>
        /// The point of the dimension end.
        /// </summary>
        Point point;

        /// <summary>
        /// The previous point of the dimension end.
        /// </summary>
        Point originalPoint;

        #endregion Private Data

        #region Public Properties

        /// <summary>
        /// Gets or sets the point of the dimension end.
        /// </summary>
        public Point Point
        {
            get { return point; }
            // Every assignment counts as a move, even when the new value equals the current one,
            // and the previous value is kept in originalPoint.
            set
            {
                originalPoint = point;
                point = value;
                wasMoved = true;
            }
        }

        #endregion Public Properties

        /// <summary>
        /// Initializes a new instance of the <see cref="PinPoint"/> class.
        /// </summary>
        /// <param name="point">The point.</param>
        public PinPoint(Point point)
        {
            // Both fields start at the same value and wasMoved starts false, so a fresh point
            // reports no move until Point is set.
            this.originalPoint = point;
            this.point = point;
        }

        /// <summary>
        /// Checks if the <see cref="PinPoint.Point"/> was moved.
        /// </summary>
        /// <returns>True if it has been moved and false otherwise.</returns>
        public bool CheckWasMoved()
        {
            // Reading the flag also clears it, so a second call returns false until the next
            // assignment to Point.
            var result = wasMoved;
            wasMoved = false;
            return result;
        }

        /// <summary>
        /// The hash comes only from the current coordinates, so it changes when Point is set; a
        /// PinPoint stored in a hash set or dictionary must not be moved while it is there.
        /// </summary>
        public override int GetHashCode()
        {
            ulong hash = 0;

            var point = Point;
            // X fills the upper 32 bits and Y the lower 32; the uint cast keeps a negative Y hash
            // from sign-extending over the X half.
            hash |= (ulong)point.X.GetHashCode() << 32;
            hash |= (uint)point.Y.GetHashCode();

            return hash.GetHashCode();
        }

        #region IEqualable implementation
        /// <summary>
        /// Determines whether the specified <see cref="System.Object"/> is equal to this instance.
        /// </summary>
        /// <param name="obj">The <see cref="System.Object"/> to compare with this instance.</param>
        /// <returns>
        ///   <c>true</c> if the specified <see cref="System.Object"/> is equal to this instance; otherwise, <c>false</c>.
        /// </returns>
        public override bool Equals(object obj)
        {
            if (ReferenceEquals(this, obj))
            {
                return true;
            }

            // Exact type matching keeps a derived type from comparing equal to a base PinPoint.
            if (ReferenceEquals(obj, null) || GetType() != obj.GetType())
            {
                return false;
            }

            return Equals(obj as PinPoint);
        }

        /// <summary>
        /// Determines whether the specified <see cref="PinPoint"/> is equal to this instance.
        /// </summary>
        /// <param name="other">The <see cref="PinPoint"/> to compare with this instance.</param>
        /// <returns>
        ///   <c>true</c> if the specified <see cref="PinPoint"/> is equal to this instance; otherwise, <c>false</c>.
        /// </returns>
        public bool Equals(PinPoint other)
        {
            // Equality follows only the current Point, ignoring originalPoint and the moved flag.
            return !ReferenceEquals(other, null) && Point.Equals(other.Point);
        }
        #endregion IEqualable implementation
    }
}
