/*
 * Rotates points about the origin by an angle given in degrees or radians. RotatePoint turns a
 * point counterclockwise. RotateSystem applies the inverse, which gives the point's coordinates in
 * axes turned by that angle.
 */
using System;
using System.Windows;

namespace EC7.MathT
{
    public class RotationSystem
    {
        public static Point RotateSystem(Point point, double angleRotation, bool rotationInRad)
        {
            double angle = rotationInRad ? angleRotation : Math.PI * angleRotation / 180;

            // For example, (0,1) at 90 degrees maps back to about (1,0), which undoes RotatePoint.
            return new Point(point.Y * Math.Sin(angle) + point.X * Math.Cos(angle), point.Y * Math.Cos(angle) - point.X * Math.Sin(angle));
        }

        public static Point RotatePoint(Point point, double angleRotation, bool rotationInRad)
        {
            double angle = rotationInRad ? angleRotation : Math.PI * angleRotation / 180;
            return new Point(-point.Y * Math.Sin(angle) + point.X * Math.Cos(angle), point.Y * Math.Cos(angle) + point.X * Math.Sin(angle));
        }
    }
}
