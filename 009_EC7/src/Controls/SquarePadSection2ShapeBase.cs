/*
 * Adds a b2 dimension to a square foundation section shape and keeps ColumnRect in step with b2,
 * ey, the geometry rectangle and the section side. Each change to one of these recomputes
 * ColumnRect through GetPlotRect, using the scaled b2 and ey held in data. A new b2 is coerced,
 * then scaled and stored in data, before the virtual hook runs. A change in the sign of ey hides,
 * shows or flips the ey dimension and its label.
 */
using System;
using System.Windows;
using BraveRex.Controls;
using BraveRex.Controls.Primitives;
using BraveRex.Media;

namespace EC7.Controls
{
    public abstract class SquarePadSection2ShapeBase : SquareFoundationSectionShapeBase
    {
        protected const 
        string b2DimensionName = "b2";
        protected readonly Dimension b2Dimension = new Dimension();

        protected override void OnSectionSideChanged(Media.SectionSide oldValue, Media.SectionSide newValue)
        {
            // A left side shifts the b2 label outward and a right side shifts it inward; any other
            // side leaves the label as it is.
            var labelPart = dimensionLabels.FindByName(b2DimensionName);

            switch (newValue)
            {
                case Media.SectionSide.Left:
                    ((ILabel)labelPart).ShiftDirection = ShiftDirection.Outward;
                    break;
                case Media.SectionSide.Right:
                    ((ILabel)labelPart).ShiftDirection = ShiftDirection.Inward;
                    break;
            }

            // Passes newValue explicitly so the rectangle uses the incoming side before the base
            // handler runs.
            ColumnRect = GetPlotRect(GeometryRect, data.ey, data.b2, newValue);
            base.OnSectionSideChanged(oldValue, newValue);
        }

        public static readonly DependencyProperty b2Property = 
            DependencyProperty.Register("b2", typeof(double), typeof(SquarePadSection2ShapeBase),
                new FrameworkPropertyMetadata(defaultb2, OnSynchronizePropertyChanged, OnCoerceSynchronizeProperty));

        /// <summary>
        /// Every b2 value goes through FoundationShape.CoerceDimension before the change callback
        /// sees it.
        /// </summary>
        static object OnCoerceSynchronizeProperty(DependencyObject d, object value)
        {
            return FoundationShape.CoerceDimension((double)value);
        }

        static void OnSynchronizePropertyChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            var shape = d as SquarePadSection2ShapeBase;
            
            if (shape != null)
                shape.Onb2Changed((double)e.NewValue);
        }

        /// <summary>
        /// The old value passed on is the previously scaled data.b2, not the raw property value.
        /// </summary>
        protected void Onb2Changed(double newValue)
        {
            var value = ScaleValue(newValue);

            double oldValue = data.b2;
            data.b2 = value;

            Onb2Changed(oldValue, value);
        }

        protected virtual void Onb2Changed(double oldValue, double newValue)
        {
            ColumnRect = GetPlotRect(GeometryRect, data.ey, newValue, SectionSide);
        }

        public double b2 
        { 
            get => (double)GetValue(b2Property);
            set => SetValue(b2Property, value); 
        }

        protected override void OneyChanged(double oldValue, double newValue)
        {
            base.OneyChanged(oldValue, newValue);

            var sign = Math.Sign(newValue);
            var signOld = Math.Sign(oldValue);

            // When ey becomes zero, the ey dimension is hidden by clearing its pen and label
            // foreground; leaving zero restores both.
            if (sign == 0 && signOld != 0)
            {
                dimensions.FindByName("eyDimension")?.Pen = null;
                dimensionLabels.FindByName("eyDimension")?.Foreground = null;
            }
            else if (sign != 0 && signOld == 0)
            {
                dimensions.FindByName("eyDimension")?.Pen = DimensionPen;
                dimensionLabels.FindByName("eyDimension")?.Foreground = Foreground;
            }

            // For example, if ey goes from 0.2 to -0.1 on the right side, sign > 0 is false and
            // Left is false, so the XOR is false and the label shifts outward and is mirrored.
            if (sign != 0 && sign != signOld)
            {
                var labelPart = dimensionLabels.FindByName("eyDimension");

                if (sign > 0 ^ (SectionSide == Media.SectionSide.Left))
                {
                    ((ILabel)labelPart)?.ShiftDirection = ShiftDirection.Inward;
                    eyDimension.IsMirrored = false;
                }
                else
                {
                    ((ILabel)labelPart)?.ShiftDirection = ShiftDirection.Outward;
                    eyDimension.IsMirrored = true;
                }
            }

            ColumnRect = GetPlotRect(GeometryRect, newValue, data.b2, SectionSide);
        }

        protected override void OnGeometryRectChanged(Rect oldValue, Rect newValue)
        {
            base.OnGeometryRectChanged(oldValue, newValue);

            ColumnRect = GetPlotRect(GeometryRect, data.ey, data.b2, SectionSide);
        }

        protected override void UpdateScaledData(double scale)
        {
            base.UpdateScaledData(scale);

            // Re-derives data.b2 from the unscaled property so it matches the new scale.
            data.b2 = ScaleValue(b2);
        }
    }
}
