using System.Windows;
using System.Windows.Media;
using BraveRex.Common;
using BraveRex.CSharpScript;
using BraveRex.CSharpScript.Controls;
using BraveRex.Controls;
using EC7.Common.Controls.SectionShapes;

namespace EC7.Controls
{
    public partial class CircularPadDiagonalSectionShape : FoundationSectionShape
    {
        /// <summary>
        /// Places the figure after the base layout: the axes sit at (A, L + 30) and the geometry
        /// rectangle of size A by L is shifted from them by the flip-state offset.
        /// </summary>
        protected override Size ArrangeOverride(Size finalSize)
        {
            var result = base.ArrangeOverride(finalSize);
            double gwt = data.A;
            double glt = data.L;

            // The 30 added to L matches the 30 reserved in MeasureOverride, so the space asked for
            // covers the shifted axes.
            AxesCenter = new Point(gwt, glt + 30);
            GeometryRect = new Rect(AxesCenter + GetOffsetByFlipState(), new Size(gwt, glt));
            return result;
        }

        protected override Geometry DefiningGeometry
        {
            get { return LBOECOOBFFBNFHFMAFECKFJCLCIMFCIMNFAA; }
        }

        protected override Size MeasureOverride(Size availableSize)
        {
            var measureRect = PCOCLPFMEJPOIIPJIBOINOBINPBJIGOOIBGG;
            var size = measureRect.Size;
            var ext = GetElementExtent();
            // Extra height reserved for the axes offset used in ArrangeOverride.
            size.Height += 30;
            size.Width += ext;
            size.Height += ext;
            return size;
        }

        protected override Vector CalculateZeroOffset(Size finalSize)
        {
                // Centres the figure horizontally and pushes it to the bottom edge; the element
                // extent is added on both axes.
                double borderWidth = GetElementExtent();
                return new Vector((finalSize.Width - GeometryValue.Width + borderWidth) / 2,
                    finalSize.Height - GeometryValue.Height + borderWidth);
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
