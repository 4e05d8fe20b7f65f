/*
 * Orders points by how far they lie from a pin point, using the difference of their squared
 * distances.
 */
using System;
using System.Collections.Generic;
using System.Windows;

namespace BraveRex.OldControls.Primitives
{
    public class PointComparer : IComparer<Point>
    {
        #region Instance fields

        private readonly PinPoint _PinPoint;

        #endregion

        public PointComparer(PinPoint pinPoint)
        {
            _PinPoint = pinPoint;
        }

        #region IComparer<Point> Members

        public int Compare(Point point1, Point point2)
        {
            // The pin's point is read on each call, so moving the pin changes later orderings.
            Point pOrigin = _PinPoint.Point;
            Vector vP1 = point1 - pOrigin;
            Vector vP2 = point2 - pOrigin;

            // Convert.ToInt32 rounds to the nearest integer, so differences within 0.5 compare as
            // equal, and it throws OverflowException when the difference lies beyond Int32 range.
            return Convert.ToInt32(vP1.LengthSquared - vP2.LengthSquared);
        } 

        #endregion
    }
}
