/*
 * Arranges a circular pad top whose outline is its outer circle. Each arrange pass centres the
 * axes on the pad and recomputes one column shape from the pad data, circular or rectangular,
 * chosen by isCircCol.
 */
using System;

using System.Windows;
using System.Windows.Media;

using BraveRex.Common;

namespace EC7.Controls
{
    public partial class CircularPadTopShape : PadTopShape
    {
        /// <summary>
        /// Drawing and hit-testing use the outer circle as the shape's outline.
        /// </summary>
        protected override System.Windows.Media.Geometry DefiningGeometry
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get
            {
                return outerCircleGeometry;
            }
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        protected override Size ArrangeOverride(Size finalSize)
        {
            // The base arrange runs first, and its size is returned unchanged.
            var baseSize = base.ArrangeOverride(finalSize);

            // The axes sit on the pad's centre, (R, R) in the shape's own coordinates.
            var axisMargin = (Double)data.R;

            AxesCenter = new Point(axisMargin, axisMargin);

            // Only the chosen column is recomputed on each pass; the other column property keeps
            // its earlier value.
            if (isCircCol)
            {
                ColumnCirc = CalculateCircColumn(data.R, data.ex1, data.ey, data.r1);
            }
            else
            {
                ColumnRect = CalculateRectColumn(data.R, data.ex1, data.ey, data.l1, data.b1);
            }

            return baseSize;
        }

    }
}
