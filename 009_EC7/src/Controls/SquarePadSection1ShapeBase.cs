/*
 * Abstract WPF shape that adds a coerced b1 dimension to a square foundation section and keeps
 * ColumnRect in step with it. b1, ey, SectionSide and GeometryRect each recompute ColumnRect
 * through GetPlotRect from the scaled values in data. The b1 property holds the unscaled value,
 * and its change callback writes the scaled copy into data.b1. Changes to ey also show or hide one
 * dimension and its label when the value reaches or leaves zero, and they set the ey label's shift
 * direction and mirroring from its sign and the side.
 */
using System;
using System.Windows;
using BraveRex.Controls.Primitives;
using EC7.Media;

namespace EC7.Controls
{
    /// <summary>
    /// 显示方形独立基础截面图形及其尺寸的抽象基类。
    /// </summary>
    public abstract class SquarePadSection1ShapeBase : SquareFoundationSectionShapeBase
    {
        /// <summary>
        /// b1 尺寸名称。
        /// </summary>
        protected const string b1DimensionName = "b1";

        #region 依赖属性

        /// <summary>
        /// <see cref="b1"/> 依赖属性。
        /// </summary>
        public static readonly DependencyProperty b1Property = DependencyProperty.Register("b1"
           , typeof(double)
           , typeof(SquarePadSection1ShapeBase)
           , new FrameworkPropertyMetadata(defaultb1, (s, e) => (s as SquarePadSection1ShapeBase)?.Updateb1((double)e.NewValue), (s, value) => FoundationShape.CoerceDimension((double)value)));

        #endregion

        #region 默认实现

        /// <summary>
        /// 当 <see cref="SectionSide"/> 属性的值发生更改时调用此方法。
        /// </summary>
        /// <param name="oldValue">更改前的属性值。</param>
        /// <param name="newValue">更改后的属性值。</param>
        protected override void OnSectionSideChanged(SectionSide oldValue, SectionSide newValue)
        {
            // FindByName may return null, so each assignment below uses ?. and is skipped when the
            // label is absent.
            var ey = dimensionLabels.FindByName(DimensionLabelTExtY名称);
            // Only Left and Right change the shift direction, and only the side is used here, not
            // the sign of ey.
            switch (newValue)
            {
                case SectionSide.Left:
                    ey?.ShiftDirection = ShiftDirection.TopLeft;
                    break;
                case SectionSide.Right:
                    ey?.ShiftDirection = ShiftDirection.TopRight;
                    break;
            }
            // 重新计算顶图形矩形。
            ColumnRect = GetPlotRect(GeometryRect, data.ey, data.b1, newValue);

            // The base handler runs last, after ColumnRect already reflects the new side.
            base.OnSectionSideChanged(oldValue, newValue);
        }

        #region 依赖属性值

        /// <summary>
        /// b1 尺寸的值。
        /// </summary>
        public double b1
        {
            get => (double)GetValue(b1Property);
            set => SetValue(b1Property, value);
        }

        #endregion

        #region 依赖属性选项

        /// <summary>
        /// 将 <see cref="b1"/> 的新值按比例写入图形数据。
        /// </summary>
        /// <param name="value">新的属性值。</param>
        private void Updateb1(double value)
        {
            // The old value is read from data rather than the property, so Onb1Changed receives
            // two scaled values.
            double newValue = ScaleValue(value);
            double oldValue = data.b1;
            data.b1 = newValue;
            Onb1Changed(oldValue, newValue);
        }

        /// <summary>
        /// 当 <see cref="b1"/> 属性的值发生更改时调用此方法。
        /// </summary>
        /// <param name="oldValue">更改前的属性值。</param>
        /// <param name="newValue">更改后的属性值。</param>
        protected virtual void Onb1Changed(double oldValue, double newValue)
        {
            // 重新计算顶图形矩形。
            ColumnRect = GetPlotRect(GeometryRect, data.ey, newValue
                , SectionSide);
        }

        #endregion

        #endregion

        #region 尺寸

        #region 尺寸引用

        /// <summary>
        /// b1 尺寸。
        /// </summary>
        protected readonly Dimension b1Dimension = new Dimension();

        #endregion

        protected override void OneyChanged(double oldValue, double newValue)
        {
            base.OneyChanged(oldValue, newValue);

            int s1 = Math.Sign(newValue);
            int s0 = Math.Sign(oldValue);

            // Reaching zero from a nonzero value hides the dimension (null pen) and its label
            // (null foreground).
            if (s1 == 0 && s0 != 0)
            {
                // 偏心距为零时隐藏尺寸。
                dimensions.FindByName(DimensionLabelTextDimensionAName)?.Pen = null;
                dimensionLabels.FindByName(DimensionLabelTextDimensionYName)?.Foreground = null;
            }

            // Leaving zero restores the pen and foreground, for example going from 0 to 150.
            if (s1 != 0 && s0 == 0)
            {
                // 重新显示尺寸。
                dimensions.FindByName(DimensionLabelTextDimensionAName)?.Pen = DimensionPen;
                dimensionLabels.FindByName(DimensionLabelTextDimensionYName)?.Foreground = Foreground;
            }

            // Runs when the new sign is nonzero and differs from the old one, so it runs on
            // leaving zero and on a sign flip.
            if (s1 != 0 && s0 != s1)
            {
                var ey = dimensionLabels.FindByName(DimensionLabelTExtY名称);
                // The comparisons bind tighter than ^. Positive on Left gives true^false, so
                // TopLeft and not mirrored. Positive on Right gives true^true, so TopRight and
                // mirrored. Negative on Right gives false^true, so TopLeft.
                if (s1 >= 0 ^ SectionSide == SectionSide.Right)
                {
                    ey?.ShiftDirection = ShiftDirection.TopLeft;
                    eyDimension.IsMirrored = false;
                }
                else
                {
                    ey?.ShiftDirection = ShiftDirection.TopRight;
                    eyDimension.IsMirrored = true;
                }
            }

            // 重新计算顶图形矩形。
            ColumnRect = GetPlotRect(GeometryRect, newValue, data.b1, SectionSide);
        }

        /// <summary>
        /// The base handler runs first, then the top rectangle is rebuilt for the new bounds.
        /// </summary>
        protected override void OnGeometryRectChanged(Rect oldValue, Rect newValue)
        {
            base.OnGeometryRectChanged(oldValue, newValue);

            // 重新计算顶图形矩形。
            ColumnRect = GetPlotRect(GeometryRect, data.ey, data.b1, SectionSide);
        }

        protected override void UpdateScaledData(double scale)
        {
            base.UpdateScaledData(scale);
            // After a scale change, the stored unscaled b1 is scaled again so that data.b1 matches
            // the new scale.
            data.b1 = ScaleValue(b1);
        }

        #endregion
    }
}
