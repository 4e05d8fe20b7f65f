/*
 * Mirrors the shape's rectangles into a trapezoidal pad-top geometry, forwarding each new value
 * after the base handler has processed it.
 */
using System.Windows;
using BraveRex.Media;

#pragma warning disable 649
#pragma warning disable 414
#pragma warning disable 169
#pragma warning disable 1998

namespace EC7.Controls
{
    public class DoubleTrapezoidalPadTopShape : DoubleSteppedPadTopShapeBase
    {
        protected readonly EC7.Media.TrapezoidalPadTopGeometry trapezoidalPadGeometry = new EC7.Media.TrapezoidalPadTopGeometry();


        protected override void OnGeometryRectChanged(Rect oldValue, Rect newValue)
        {
            base.OnGeometryRectChanged(oldValue, newValue);

            // Only the size is kept: a rect at (5, 3) sized 10 by 4 reaches FoundationRect at (0,
            // 0), still 10 by 4.
            newValue.Location = new Point();
            this.trapezoidalPadGeometry.FoundationRect = newValue;
        }

        protected override void OnBaseRectChanged(Rect oldValue, Rect newValue)
        {
            base.OnBaseRectChanged(oldValue, newValue);

            this.trapezoidalPadGeometry.BaseRect = newValue;
        }
    }
}
