/*
 * Keeps a circular pad's diagonal-section drawing in step with its rectangles. A new geometry rect
 * resizes the section and recomputes the column rect. A column rect change moves the column, the
 * pins, the dimensions and the diagonal line. Static helpers compute both rectangles from
 * dimensions.
 */
using System;
using System.Windows;
using System.Runtime.CompilerServices;

using BraveRex.Controls.Primitives;

namespace EC7.Controls
{
    public partial class CircularPadDiagonalSectionShape : FoundationSectionShape
    {
        protected override void OnGeometryRectChanged(Rect oldValue, Rect newValue)
        {
            section.Rect = newValue;

            ColumnRect = CalculateColumn();
        }

        protected override void OnColumnRectChanged(Rect oldValue, Rect newValue)
        {
            columnGeometry.Rect = newValue;

            // Pins are placed first because the diagonal set below starts at bottomPin.
            SetPinsLocation();

            dimensionDrawer.UpdateLayout(false);
            diagonalGeometry.StartPoint = bottomPin.Point;
            diagonalGeometry.EndPoint = new Point(newValue.Left + newValue.Width / 2.0, newValue.Top);
        }


        [MethodImpl(MethodImplOptions.NoInlining)]
        private void SetPinsLocation()
        {
            Rect r = GeometryRect;

            // Moves the rect down by defaultColumnHeight, keeping its size, so the pad's corners
            // sit below the column.
            r.Location = new Point(0, defaultColumnHeight);
            centerPin.Point = new Point(data.R, data.h + defaultColumnHeight);
            rightPin.Point = r.BottomRight;
            leftPin.Point = r.BottomLeft;
            topPin.Point = r.TopRight;
            bottomPin.Point = new Point(ColumnRect.X + ColumnRect.Width / 2, 60);
        }

        public static Rect CalculateGeometryRect(Point bottomCenter, double R, double h)
        {
            return new Rect(bottomCenter.X - R, bottomCenter.Y - h, R * 2, h);
        }
        public static Rect CalculateColumnRect(double R, double ex1, double ey, double l1, double b1)
        {
            // Column width is the plan diagonal of l1 by b1; for example, 3 and 4 give 5.
            double width = Math.Sqrt(l1 * l1 + b1 * b1);
            double dx = Math.Sqrt(ex1 * ex1 + ey * ey);
            // The offset is the length of (ex1, ey), signed by ey; for example, ex1=3 and ey=-4
            // give dx=-5.
            if (Math.Sign(ey) < 0)
                dx = -dx;
            double halfWidth = (width / 2);

            // Centres the column on x=R, then shifts it by dx.
            return new Rect(R - halfWidth + dx, 0, width, defaultColumnHeight);
        }
        public static Rect CalculateColumnRect(double R, double ex1, double ey, double r1)
        {
            double width;
            double dx;
            width = (2.0 * r1);
            dx = Math.Sqrt(ex1 * ex1 + ey * ey);
            if (Math.Sign(ey) < 0)
                dx = -dx;
            double halfWidth = (width / 2);

            return new Rect(R - halfWidth + dx, 0, width, defaultColumnHeight);
        }
    }
}
