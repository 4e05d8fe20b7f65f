using System.Windows;
using System.Windows.Media;
using BraveRex.Common;
using BraveRex.Controls;

namespace EC7.Controls
{
    public partial class CircularPadDiagonalSectionShape : FoundationSectionShape
    {
        /// <summary>
        /// Places the figure after the base layout: the axes sit at the section's bottom centre
        /// (R, h + 30) and the pad's section spans 2R by h above them.
        /// </summary>
        protected override Size ArrangeOverride(Size finalSize)
        {
            var result = base.ArrangeOverride(finalSize);
            double radius = data.R;
            double height = data.h;

            // The 30 added to h matches the 30 reserved in MeasureOverride, so the space asked for
            // covers the shifted axes.
            AxesCenter = new Point(radius, height + defaultColumnHeight);
            GeometryRect = CalculateGeometryRect(AxesCenter, radius, height);
            return result;
        }

        protected override Geometry DefiningGeometry
        {
            get { return section; }
        }

        protected override Size MeasureOverride(Size availableSize)
        {
            var size = geometryRect.Size;
            var ext = StrokeThickness;
            // Extra height reserved for the axes offset used in ArrangeOverride.
            size.Height += defaultColumnHeight;
            size.Width += ext;
            size.Height += ext;
            return size;
        }

        protected override Vector CalculateZeroOffset(Size finalSize)
        {
                // Centres the figure horizontally and pushes it to the bottom edge; the element
                // extent is added on both axes.
                double borderWidth = StrokeThickness;
                return new Vector((finalSize.Width - GeometryRect.Width + borderWidth) / 2,
                    finalSize.Height - GeometryRect.Height + borderWidth);
        }

        protected override void UpdateScaledData(double scale)
        {
                base.UpdateScaledData(scale);

                // Only these five dimensions are rescaled here; the rest are left to the base
                // call.
                data.R = ScaleValue(R);
                data.l1 = ScaleValue(l1);
                data.b1 = ScaleValue(b1);
                data.ex1 = ScaleValue(ex1);
                data.r1 = ScaleValue(r1);
        }
    }
}
