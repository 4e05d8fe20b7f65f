/*
 * Keeps one section geometry object in step with the shape's rectangles and hands that same
 * instance out as the defining geometry, so drawing uses the rectangles last forwarded.
 */
using System.Windows.Media;
using BraveRex.Controls.Primitives;

#pragma warning disable 649
#pragma warning disable 414
#pragma warning disable 169
#pragma warning disable 1998

namespace EC7.Controls
{
    public class SteppedStripSectionShape : SteppedStripSectionShapeBase
    {
        private readonly EC7.Media.SteppedFoundationSectionGeometry geometry = new EC7.Media.SteppedFoundationSectionGeometry();

        protected override void OnGeometryRectChanged(System.Windows.Rect oldValue, System.Windows.Rect newValue)
        {
            base.OnGeometryRectChanged(oldValue, newValue);

            this.geometry.Rect = newValue;
        }

        protected override void OnStepRectChanged(System.Windows.Rect oldValue, System.Windows.Rect newValue)
        {
            // The base handler is not called here, and step dimensions are recomputed only after
            // StepRect has been updated.
            this.geometry.StepRect = newValue;

            this.UpdateStepDimensions();
        }

        protected override System.Windows.Media.Geometry DefiningGeometry { get { return this.geometry; } }

    }
}
