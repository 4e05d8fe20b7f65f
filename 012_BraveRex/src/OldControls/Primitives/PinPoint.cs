/*
 * Holds a movable point that remembers its previous value and whether it was moved since the last
 * check. Equality and hashing depend only on the current point.
 */
using System;
using System.Windows;

namespace BraveRex.OldControls.Primitives
{
    public class PinPoint : IEquatable<PinPoint>
    {
        #region Instance fields

        private Boolean _WasMoved;

        private Point _Point;
        private Point _OldPoint;

        #endregion

        #region Instance props

        public Point Point
        {
            get { return _Point; }
            // Any assignment counts as a move, even one that sets the same value again.
            set
            {
                _WasMoved = true;

                _OldPoint = _Point;
                _Point = value;
            }
        }

        #endregion


        /// <summary>
        /// Returns the moved flag and clears it, so two calls in a row with no assignment between
        /// them give true, then false.
        /// </summary>
        public Boolean CheckWasMoved()
        {
            var oldWasMoved = true == _WasMoved;
            _WasMoved = false;
            return oldWasMoved;
        }

        #region Methods override

        /// <summary>
        /// The hash follows the current Point, so changing Point while the object sits in a hashed
        /// collection leaves it under its old hash.
        /// </summary>
        public override Int32 GetHashCode()
        {
            return Point.GetHashCode();
        }

        /// <summary>
        /// Objects of a different runtime type, including subclasses, are never equal.
        /// </summary>
        public override Boolean Equals(Object obj)
        {
            Boolean bEquals = false;

            if (obj == null)
                bEquals = false;
            else if (ReferenceEquals(this, obj))
                bEquals = true;
            else if (obj.GetType() != GetType())
                bEquals = false;
            else
                bEquals = Equals(obj as PinPoint);

            return bEquals;
        }

        #endregion

        #region IEquatable<PinPoint> Members

        public Boolean Equals(PinPoint other)
        {
            return other != null && Point.Equals(other.Point);
        }

        #endregion
    }
}
