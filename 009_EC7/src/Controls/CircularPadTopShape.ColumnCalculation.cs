/*
 * Positions pinPoint9 relative to pinPoint1 along the line from pinPoint2 to pinPoint1. It also
 * builds a rectangle or circle for a column whose centre is offset from (r, r).
 */
using System;
using BraveRex.Controls.Primitives;
using System.Windows;
using System.Windows.Media;

namespace EC7.Controls
{
    public partial class CircularPadTopShape : PadTopShape
    {
        void Rebuild()
        {
            double dy=0,dx=0,l=0,ox=0,oy=0;

            Point a = pinPoint1.Point;
            dx = a.X - pinPoint2.Point.X;
            dy = pinPoint1.Point.Y - pinPoint2.Point.Y;
            l = Math.Sqrt(Math.Pow(dx, 2) + Math.Pow(dy, 2));

            // When the two pins coincide there is no direction, so the offsets are zeroed instead
            // of dividing by zero. pinPoint9 then sits on pinPoint1.
            if (l == 0)
            {
                ox = 0;
                oy = 0;
            }
            else
            {
                // For example, pin1 (10,0), pin2 (0,0) and OffsetX 4 give dx 10, l 10 and ox 4, so
                // pinPoint9.X is 6.
                ox = data.OffsetX * dx / l;
                oy = data.OffsetY * dy / l;
            }

            pinPoint9.Point = new Point(
                pinPoint1.Point.X - ox,
                pinPoint1.Point.Y - oy);
        }

        public static Rect CalculateRectColumn(double r, double ex1, double ey, double l1, double b1)
        {
            double left = (r + ex1 - l1/2);
            // ey is subtracted, so a positive ey moves the column toward smaller Y, matching
            // CalculateCircColumn's centre.
            double top = (r - ey - b1/2);
            return new Rect(left, top, l1, b1);
        }

        public static EllipseGeometry CalculateCircColumn(double r, double ex1, double ey, double r1)
        {
            // Uses the same centre as CalculateRectColumn, with r1 as both radii.
            Point c = new Point(r + ex1, r - ey);
            return new EllipseGeometry(c, r1, r1);
        }
       
    }
}
