/*
 * Holds a trapezoidal section geometry that tracks the outer and step rectangles reported by the
 * base class, and the shape renders through this same object via DefiningGeometry.
 */
using System.Windows.Media;
using BraveRex.Controls.Primitives;

#pragma warning disable 649
#pragma warning disable 414
#pragma warning disable 169
#pragma warning disable 1998

namespace EC7.Controls
{
    public class TrapezoidalPadSection2Shape : SteppedPadSection2ShapeBase
    {
        private readonly EC7.Media.TrapezoidalFoundationSectionGeometry geometry = new EC7.Media.TrapezoidalFoundationSectionGeometry();

        protected override void OnGeometryRectChanged(System.Windows.Rect oldValue, System.Windows.Rect newValue)
        {
            base.OnGeometryRectChanged(oldValue, newValue);

            this.geometry.Rect = newValue;
        }

        protected override void OnStepRectChanged(System.Windows.Rect oldValue, System.Windows.Rect newValue)
        {
            // No base call happens in this handler: the geometry receives the new step rectangle
            // first, then UpdateStepDimensions is invoked.
            this.geometry.StepRect = newValue;

            this.UpdateStepDimensions();
        }

        protected override System.Windows.Media.Geometry DefiningGeometry { get { return this.geometry; } }

    }
}
