using System;

using System.Windows;
using System.Windows.Media;

using BraveRex.Common;

namespace EC7.Controls
{
    public partial class CircularPadTopShape : PadTopShape
    {
        protected override System.Windows.Media.Geometry DefiningGeometry
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get
            {
                return LBOECOOBFFBNFHFMAFECKFJCLCIMFCIMNFAA;
            }
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        protected override Size ArrangeOverride(Size finalSize)
        {
            var baseSize = base.ArrangeOverride(finalSize);

            // Both axis coordinates use Column_X, so the axes sit on the diagonal at the column's
            // X offset; Column_Y does not move the axes.
            var axisMargin = (Double)data.Column_X;

            AxesCenter = new Point(axisMargin, axisMargin);

            // Only one footprint is refreshed per arrange: a circular column updates ColumnCirc,
            // any other shape updates ColumnRect, and the other field keeps its last value.
            if (isCircCol)
            {
                ColumnCirc = (EllipseGeometry)GetColumnCircle(data.Column_X, data.Column_Y, data.ColumnWidth, data.ColumnDepth);
            }
            else
            {
                ColumnRect = (Rect)GetColumnRect(data.Column_X, data.Column_Y, data.ColumnWidth, data.ColumnDepth, data.ColumnAngle);
            }

            // The size from the base arrange is returned unchanged.
            return baseSize;
        }

    }
}
