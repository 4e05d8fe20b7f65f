/*
 * Draws a closed, filled outline with sloped sides that run from the section's top corners up to
 * the step's top corners. It uses the same redraw path on property change as the stepped variant.
 */
namespace EC7.Media
{
    using System.Windows;

    public class TrapezoidalFoundationSectionGeometry : SteppedFoundationSectionGeometryBase
    {
        protected override Freezable CreateInstanceCore()
        {
            return new TrapezoidalFoundationSectionGeometry();
        }

        protected override void Draw(Rect rect, Rect stepRect)
        {
            // If the rectangles do not intersect, the previous outline stays in place.
            if (!rect.IntersectsWith(stepRect))
            {
                return;
            }

            using (var context = this.geometry.Open())
            {
                context.BeginFigure(rect.TopLeft, true, true);

                // Only the step's top edge is used. With rect (0,0,100,50) and stepRect
                // (30,-20,40,20) the path is (0,0), (30,-20), (70,-20), (100,0), (100,50), (0,50),
                // which gives two slanted sides.
                context.LineTo(stepRect.TopLeft, true, false);
                context.LineTo(stepRect.TopRight, true, false);
                context.LineTo(rect.TopRight, true, false);
                context.LineTo(rect.BottomRight, true, false);
                context.LineTo(rect.BottomLeft, true, false);
            }
        }

        public TrapezoidalFoundationSectionGeometry()
        {
        }
    }
}
