/*
 * Adds a b1 dependency property to a square-foundation section shape and keeps a scaled copy of it
 * in the shared data object. Changes to b1, ey or GeometryRect all recompute ColumnRect from
 * GeometryRect, ey, the scaled b1 and SectionSide. When ey changes sign, the ey dimension and its
 * label are hidden, shown or flipped.
 */
using System;
using System.Windows;
using System.Windows.Media;
using System.Windows.Media.Animation;
using BraveRex.Controls.Primitives;
using BraveRex.Media;
using EC7.Media;

namespace EC7.Controls
{
    public abstract class StripSectionShapeBase : SquareFoundationSectionShapeBase
    {
        private const string b1Name = "b1";
        protected readonly Dimension b1Dimension = new Dimension();

        /// <summary>
        /// Gets or sets the b1 property
        /// </summary>
        public double b1
        {
            get { return (double)GetValue(b1Property); }
            set { SetValue(b1Property, value); }
        }

        /// <summary>
        /// Identifies b1 dependency property.
        /// </summary>
        public static readonly DependencyProperty b1Property = DependencyProperty.Register("b1", typeof(double), typeof(StripSectionShapeBase), new FrameworkPropertyMetadata(defaultb1, Onb1PropertyChanged, Coerceb1));

        /// <summary>
        /// Clamps incoming values through FoundationShape.CoerceDimension before they are stored or
        /// reach the change callback.
        /// </summary>
        private static object Coerceb1(DependencyObject d, object value)
        {
            return FoundationShape.CoerceDimension((double)value);
        }

        private static void Onb1PropertyChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            var shape = d as StripSectionShapeBase;
            if (shape != null)
                shape.Onb1PropertyChanged((double)e.NewValue);
        }

        /// <summary>
        /// Writes the scaled value into data before calling the hook, so an override of Onb1Changed
        /// already sees the new data.b1.
        /// </summary>
        private void Onb1PropertyChanged(double value)
        {
            var scaledValue = ScaleValue(value);
            double oldValue = data.b1;
            data.b1 = scaledValue;
            Onb1Changed(oldValue, scaledValue);
        }

        protected virtual void Onb1Changed(double oldValue, double newValue)
        {
            ColumnRect = GetPlotRect(GeometryRect, data.ey, newValue, SectionSide);
        }

        protected override void OneyChanged(double oldValue, double newValue)
        {
            base.OneyChanged(oldValue, newValue);

            var newSign = Math.Sign(newValue);
            var oldSign = Math.Sign(oldValue);

            // An ey of zero hides the ey dimension and its label by clearing the pen and the
            // foreground.
            if (newSign == 0 && oldSign != 0)
            {
                dimensions.FindByName("eyDimension")?.Pen = null;
                dimensionLabels.FindByName("eyDimensionLabel")?.Foreground = null;
            }

            // Leaving zero restores the current DimensionPen and Foreground.
            if (newSign != 0 && oldSign == 0)
            {
                dimensions.FindByName("eyDimension")?.Pen = DimensionPen;
                dimensionLabels.FindByName("eyDimensionLabel")?.Foreground = Foreground;
            }

            // This also runs when leaving zero. Example: ey goes from 0 to -5 on a Left side, so
            // (false XOR false) is false and the label shifts Left with the dimension mirrored.
            if (newSign != 0 && oldSign != newSign)
            {
                var dimensionLabel = dimensionLabels.FindByName("eyDimensionLabel");
                if (newSign >= 0 ^ SectionSide == SectionSide.Right)
                {
                    dimensionLabel?.ShiftDirection = ShiftDirection.Right;
                    eyDimension.IsMirrored = false;
                }
                else
                {
                    dimensionLabel?.ShiftDirection = ShiftDirection.Left;
                    eyDimension.IsMirrored = true;
                }
            }

            ColumnRect = GetPlotRect(GeometryRect, newValue, data.b1, SectionSide);
        }

        protected override void OnGeometryRectChanged(Rect oldValue, Rect newValue)
        {
            base.OnGeometryRectChanged(oldValue, newValue);
            ColumnRect = GetPlotRect(GeometryRect, data.ey, data.b1, SectionSide);
        }

        /// <summary>
        /// data.b1 holds a scaled value, so a new scale must rescale it from the unscaled b1
        /// property.
        /// </summary>
        protected override void UpdateScaledData(double scale)
        {
            base.UpdateScaledData(scale);
            data.b1 = ScaleValue(b1);
        }
    }
}
