using System;
using System.Collections.Generic;
using System.Windows;

namespace BraveRex.Controls.OldPrimitives
{
    /// <summary>
    /// Comparison class that checks points for minimal distance to the specified <see cref="PinPoint"/>
    /// </summary>
    public class PointComparer : IComparer<Point>
    {
        readonly PinPoint pinPoint;

        /// <summary>
        /// Initializes a new instance of the <see cref="PointComparer"/> class.
        /// </summary>
        /// <param name="pinPoint">The base <see cref="PinPoint"/> to which the distance will be calculated.</param>
        public PointComparer(PinPoint pinPoint)
        {
            this.pinPoint = pinPoint;
        }

        /// <summary>
        /// Compares the points and determines which one is closer to the base <see cref="PinPoint"/>.
        /// </summary>
        /// <param name="point1">The first point.</param>
        /// <param name="point2">The second point.</param>
        /// <returns>A negative value if the first point is closer, a positive value if the second one is closer, zero otherwise.</returns>
        public int Compare(Point point1, Point point2)
        {
            // The pinned point is read on every call, so moving it between comparisons changes the
            // ordering inside a running sort.
            var p = pinPoint.Point;
            // Squared distances are compared to avoid square roots; the difference is rounded to
            // a whole number, so points whose squared distances differ by less than 0.5 compare as
            // equal.
            return Math.Sign(Math.Round((point1 - p).LengthSquared - (point2 - p).LengthSquared));
        }
    }
}
