/*
 * Feeds a trapezoidal section geometry from the shape's outer and step rectangles and exposes that
 * single instance as DefiningGeometry, so the shape is drawn from the most recently forwarded
 * values.
 */
using System.Windows.Media;
using BraveRex.Controls.Primitives;

#pragma warning disable 649
#pragma warning disable 414
#pragma warning disable 169
#pragma warning disable 1998

namespace EC7.Controls
{
    public class TrapezoidalPadSection1Shape : SteppedPadSection1ShapeBase
    {
        private readonly EC7.Media.TrapezoidalFoundationSectionGeometry geometry = new EC7.Media.TrapezoidalFoundationSectionGeometry();

        protected override void OnGeometryRectChanged(System.Windows.Rect oldValue, System.Windows.Rect newValue)
        {
            base.OnGeometryRectChanged(oldValue, newValue);

            this.geometry.Rect = newValue;
        }

        protected override void OnStepRectChanged(System.Windows.Rect oldValue, System.Windows.Rect newValue)
        {
            // StepRect is assigned before UpdateStepDimensions runs, and unlike the
            // outer-rectangle handler, this override skips the base handler.
            this.geometry.StepRect = newValue;

            this.UpdateStepDimensions();
        }

        protected override System.Windows.Media.Geometry DefiningGeometry { get { return this.geometry; } }

    }
}
