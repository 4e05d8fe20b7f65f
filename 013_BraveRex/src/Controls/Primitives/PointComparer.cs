using System;
using System.Collections.Generic;
using System.Windows;

namespace BraveRex.Controls.Primitives
{
    /// <summary>
    /// Orders points by squared distance from the pinned point's current position, nearest first.
    /// </summary>
    public class PointComparer : IComparer<Point>
    {
        private readonly PinPoint _pinPoint;

        public PointComparer(PinPoint pinPoint)
        {
            _pinPoint = pinPoint;
        }

        public int Compare(Point point1, Point point2)
        {
            var controlPoint = _pinPoint.Point;
            // The squared-length difference is rounded to a whole number, so points whose squared
            // distances differ by under 0.5 compare as equal.
            return Math.Sign(Math.Round((point1 - controlPoint).LengthSquared - (point2 - controlPoint).LengthSquared));
        }
    }
}
