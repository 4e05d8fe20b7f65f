/*
 * Copies the shape's foundation and base rectangles into a trapezoidal pad-top geometry, each time
 * after the base handler has seen the change.
 */
using System.Windows;
using BraveRex.Media;

#pragma warning disable 649
#pragma warning disable 414
#pragma warning disable 169
#pragma warning disable 1998

namespace EC7.Controls
{
    public class TrapezoidalPadTopShape : SteppedPadTopShapeBase
    {
        protected readonly EC7.Media.TrapezoidalPadTopGeometry trapezoidalPadGeometry = new EC7.Media.TrapezoidalPadTopGeometry();

        protected override void OnGeometryRectChanged(Rect oldValue, Rect newValue)
        {
            base.OnGeometryRectChanged(oldValue, newValue);

            // The foundation rectangle is pinned to the origin, keeping only its width and height.
            newValue.Location = default(Point);
            this.trapezoidalPadGeometry.FoundationRect = newValue;
        }

        protected override void OnBaseRectChanged(Rect oldValue, Rect newValue)
        {
            base.OnBaseRectChanged(oldValue, newValue);
            this.trapezoidalPadGeometry.BaseRect = newValue;
        }
    }
}
