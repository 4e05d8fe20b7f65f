/*
 * Transforms a 2D point by an angle given in degrees or radians. The transform either adjusts only
 * X, adjusts only Y, or fully rotates both coordinates. Point is a value type, so the switch edits
 * a local copy, which is then returned.
 */
using System;
using System.Windows;

namespace EC7.MathT
{
    public class RotationPoint
    {
        public enum RotationMode
        {
            OnlyX,
            OnlyY,
            BothXY
        }

        private static Point RotationPointJcs(Point point, double angleRotation, bool rotationInRad, RotationMode rotationMode)
        {
            double angle = rotationInRad ? angleRotation : Math.PI * angleRotation / 180;

            switch (rotationMode)
            {
                case RotationMode.OnlyX:
                    // Near ±90 degrees the cosine nears zero, so the OnlyX and OnlyY results grow
                    // without bound.
                    point.X = (point.X / Math.Cos(angle) - point.Y * Math.Tan(angle));
                    break;

                case RotationMode.OnlyY:
                    point.Y = (point.Y / Math.Cos(angle) + Math.Abs(point.X) * Math.Sin(angle));
                    break;

                case RotationMode.BothXY:
                    // The new Y needs the original X, so both results go into a helper before
                    // assigning. For example, (1,0) at 90 degrees becomes about (0,1).
                    Point helper = new Point(point.X * Math.Cos(angle) - point.Y * Math.Sin(angle), point.X * Math.Sin(angle) + point.Y * Math.Cos(angle));
                    point.X = helper.X;
                    point.Y = helper.Y;
                    break;
            }

            return point;
        }
    }
}
