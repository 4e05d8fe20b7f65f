/*
 * Ties a trapezoidal section geometry to a strip-section shape: outer and step rectangle changes
 * are copied into it, and it is returned as DefiningGeometry, so rendering follows those
 * rectangles.
 */
using System.Windows.Media;
using BraveRex.Controls.Primitives;

#pragma warning disable 649
#pragma warning disable 414
#pragma warning disable 169
#pragma warning disable 1998

namespace EC7.Controls
{
    public class TrapezoidalStripSectionShape : SteppedStripSectionShapeBase
    {
        private readonly EC7.Media.TrapezoidalFoundationSectionGeometry geometry = new EC7.Media.TrapezoidalFoundationSectionGeometry();

        protected override void OnGeometryRectChanged(System.Windows.Rect oldValue, System.Windows.Rect newValue)
        {
            base.OnGeometryRectChanged(oldValue, newValue);

            this.geometry.Rect = newValue;
        }

        protected override void OnStepRectChanged(System.Windows.Rect oldValue, System.Windows.Rect newValue)
        {
            // This handler omits the base call, and step dimensions are updated once the geometry
            // already holds the new StepRect.
            this.geometry.StepRect = newValue;

            this.UpdateStepDimensions();
        }

        protected override System.Windows.Media.Geometry DefiningGeometry { get { return this.geometry; } }

    }
}
