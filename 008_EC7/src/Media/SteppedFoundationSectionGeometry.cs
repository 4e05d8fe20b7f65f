/*
 * Builds a closed, filled outline of a rectangular section with a rectangular step, in the
 * geometry inherited from the base class. Draw runs each time Rect or StepRect changes.
 */
namespace EC7.Media
{
    using System.Windows;

    public class SteppedFoundationSectionGeometry : SteppedFoundationSectionGeometryBase
    {
        protected override Freezable CreateInstanceCore()
        {
            return new SteppedFoundationSectionGeometry();
        }

        protected override void Draw(Rect rect, Rect stepRect)
        {
            // If the two rectangles do not touch or overlap, nothing is reopened, so the outline
            // drawn before stays in place.
            if (!rect.IntersectsWith(stepRect))
            {
                return;
            }

            using (var context = this.geometry.Open())
            {
                // Start at the section's top-left corner. The closed flag joins the last point
                // back to this one.
                context.BeginFigure(rect.TopLeft, true, true);

                // Go along the top edge to the step, around the step's left, top and right sides,
                // then back to the top edge. With rect (0,0,100,50) and stepRect (30,-20,40,20)
                // the path is (0,0), (30,0), (30,-20), (70,-20), (70,0), (100,0), (100,50),
                // (0,50).
                context.LineTo(stepRect.BottomLeft, true, false);
                context.LineTo(stepRect.TopLeft, true, false);
                context.LineTo(stepRect.TopRight, true, false);
                context.LineTo(stepRect.BottomRight, true, false);

                context.LineTo(rect.TopRight, true, false);
                context.LineTo(rect.BottomRight, true, false);
                context.LineTo(rect.BottomLeft, true, false);
            }
        }

        public SteppedFoundationSectionGeometry()
        {
        }
    }
}
