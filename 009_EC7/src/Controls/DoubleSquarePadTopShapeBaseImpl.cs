using System;
using System.Runtime.CompilerServices;
using System.Windows;
using System.Windows.Media;

using BraveRex.Controls;
using BraveRex.Controls.Primitives;

using EC7.Media;

namespace EC7.Controls
{
    /// <summary>
    /// <see cref="DoubleSquarePadTopShapeBase"/>실장.
    /// </summary>

    public abstract class DoubleSquarePadTopShapeBaseImpl : DoubleSquarePadTopShapeBase
    {
        /* 치수선 설정 */

        protected const string b1DimensionName = "b1";
        protected const string eyDimensionName = "ey";

        protected readonly ColumnsAxialLineVisual axialLine = new ColumnsAxialLineVisual();

        protected readonly Dimension b1Dimension = new Dimension(), l1Dimension = new Dimension();
        protected readonly Dimension b2Dimension = new Dimension(), l2Dimension = new Dimension();
        protected readonly Dimension ex1Dimension = new Dimension(), ex2Dimension = new Dimension();
        protected readonly Dimension e2Dimension = new Dimension(), eyDimension = new Dimension();
        // The side (-1 or 1) ey last lay on; 0 until it first leaves zero.
        private int eySide;

        /// <summary>The axial line joining the two columns is shown among the decorations.</summary>
        protected DoubleSquarePadTopShapeBaseImpl()
        {
            decorations.Add(new VisualShapePart("AxialLine", axialLine));
        }

        /// <summary>
        /// ey 값이 변경되면 b1, ey 치수선 및 그 라벨을 조정합니다.
        /// </summary>

        [MethodImpl(MethodImplOptions.NoInlining)]
        protected override void OneyChanged(double oldValue, double newValue)
        {
            // Signs only matter here: zero means ey is zero, and -1 or 1 gives its side.
            var b = Math.Sign(newValue);
            var e = Math.Sign(oldValue);

            /* ey가 0이 되면 b1 치수선 및 라벨 숨김 */

            if (b == 0 && e != 0)
            {
                // A null pen and foreground hide the b1 dimension and label without removing them,
                // so they can be shown again by name.
                dimensions.FindByName(b1DimensionName)?.Pen = null;
                dimensionLabels.FindByName(b1DimensionName)?.Foreground = null;
            }

            /* ey가 0이 아니게 되면 b1 치수선 및 라벨 표시 */

            if (b != 0 && e == 0)
            {
                // Runs only on a change from zero to non-zero, so an unchanged pen is not reset on
                // every edit.
                dimensions.FindByName(b1DimensionName)?.Pen = DimensionPen;
                dimensionLabels.FindByName(b1DimensionName)?.Foreground = Foreground;
            }

            /* ey의 부호가 바뀌면 ey 치수선을 반전시키고 라벨의 이동방향을 조정 */

            if (b != 0 && eySide != b)
            {
                eySide = b;
                var label = dimensionLabels.FindByName(eyDimensionName);

                eyDimension.IsMirrored = !eyDimension.IsMirrored;

                // A negative ey shifts the label up and a positive one shifts it down.
                label?.ShiftDirection = b < 0 ? ShiftDirection.Up : ShiftDirection.Down;
            }

            // The base handler runs after the visibility and mirror changes.
            base.OneyChanged(oldValue, newValue);
        }

        /* 부착면 속성값 변경시 */

        [MethodImpl(MethodImplOptions.NoInlining)]
        protected override void OnColumn1RectChanged(Rect oldValue, Rect newValue)
        {
            /* 집합형상 외형 갱신 */

            column1Geometry.Rect = newValue;

            UpdateColumn1Dimensions();

            // When the flag is set, one layout pass is skipped and the flag is cleared. Column 2
            // always updates the layout.
            if (isDefiningGeometryChanged)
                {
                isDefiningGeometryChanged = false;
                }
            else
                {
                dimensionDrawer.UpdateLayout(false);
                }

            UpdateSection1();

            /* 축선 외형 지정 */

            axialLine.StartPoint = newValue.GetCenter();
        }

        /* 부착면 속성값 변경시 */

        [MethodImpl(MethodImplOptions.NoInlining)]
        protected override void OnColumn2RectChanged(Rect oldValue, Rect newValue)
        {
            /* 집합형상 외형 갱신 */

            column2Geometry.Rect = newValue;

            UpdateColumn2Dimensions();

            dimensionDrawer.UpdateLayout(false);

            UpdateSection2();

            /* 축선 외형 지정 */

            axialLine.EndPoint = newValue.GetCenter();
        }
    }
}
