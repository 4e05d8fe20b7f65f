using System.Windows;
using BraveRex.Controls.Primitives;
using EC7.Media;

namespace EC7.Controls
{
    /// <summary>
    /// Section through a stepped foundation: an upper step B1 wide, offset by ey, on a lower block
    /// h1 high, the whole h deep.
    /// </summary>
    public abstract class SteppedStripSectionShapeBase : StripSectionShapeBase
    {
        public static readonly DependencyProperty B1Property = DependencyProperty.Register("B1", typeof(double), typeof(SteppedStripSectionShapeBase),
            new FrameworkPropertyMetadata(defaultB1, (d, e) => (d as SteppedStripSectionShapeBase)?.UpdateB1((double)e.NewValue), (d, value) => CoerceDimension((double)value)));
        public static readonly DependencyProperty h1Property = DependencyProperty.Register("h1", typeof(double), typeof(SteppedStripSectionShapeBase),
            new FrameworkPropertyMetadata(defaulth1, (d, e) => (d as SteppedStripSectionShapeBase)?.Updateh1((double)e.NewValue), (d, value) => CoerceDimension((double)value)));

        protected internal new struct Data
        {
            public double h { get; set; }
            public double h1 { get; set; }
            public double B { get; set; }
            public double B1 { get; set; }
            public double b1 { get; set; }
            public double ey { get; set; }
        }

        protected readonly PinPoint stepTopLeftPinPoint = new PinPoint();
        protected readonly PinPoint stepTopRightPinPoint = new PinPoint();

        protected Rect stepRect;

        public double B1
        {
            get => (double)GetValue(B1Property);
            set => SetValue(B1Property, value);
        }

        public double h1
        {
            get => (double)GetValue(h1Property);
            set => SetValue(h1Property, value);
        }

        /// <summary>The upper step; each assignment reports the change.</summary>
        protected Rect StepRect
        {
            get => stepRect;
            set
            {
                var oldValue = stepRect;
                stepRect = value;
                OnStepRectChanged(oldValue, value);
            }
        }

        protected abstract void OnStepRectChanged(Rect oldValue, Rect newValue);

        private void UpdateB1(double value)
        {
            data.B1 = ScaleValue(value);
            UpdateSize();
            InvalidateMeasure();
            InvalidateArrange();
        }

        private void Updateh1(double value)
        {
            data.h1 = ScaleValue(value);
            UpdateSize();
            InvalidateMeasure();
            InvalidateArrange();
        }

        /// <summary>
        /// The step is centred on the bottom centre shifted by ey (mirrored from the right), its
        /// top h above the bottom and h - h1 high.
        /// </summary>
        protected static Rect CalculateStepRect(Point bottomCenter, double B1, double ey, double h, double h1, SectionSide side)
        {
            if (side == SectionSide.Right)
                ey = -ey;
            return new Rect(bottomCenter.X + ey - B1 / 2, bottomCenter.Y - h, B1, h - h1);
        }

        /// <summary>The lower block is h1 high; the step stands on it.</summary>
        protected override void ArrangeGeometry()
        {
            GeometryRect = CalculateGeometryRect(AxesCenter + ZeroOffset, data.B, data.h1);
            dimensionDrawer.UpdateLayout(false);
        }

        protected override void OnGeometryRectChanged(Rect oldValue, Rect newValue)
        {
            base.OnGeometryRectChanged(oldValue, newValue);
            StepRect = CalculateStepRect(AxesCenter + ZeroOffset, data.B1, data.ey, data.h, data.h1, SectionSide);
        }

        protected override void OnSectionSideChanged(SectionSide oldValue, SectionSide newValue)
        {
            StepRect = CalculateStepRect(AxesCenter + ZeroOffset, data.B1, data.ey, data.h, data.h1, newValue);
            base.OnSectionSideChanged(oldValue, newValue);
        }

        protected override void OneyChanged(double oldValue, double newValue)
        {
            base.OneyChanged(oldValue, newValue);
            StepRect = CalculateStepRect(AxesCenter + ZeroOffset, data.B1, newValue, data.h, data.h1, SectionSide);
        }

        /// <summary>Moves the step pins, in the local frame under the column band.</summary>
        protected void UpdateStepDimensions()
        {
            double ey = SectionSide == SectionSide.Right ? -data.ey : data.ey;
            var rect = stepRect;
            rect.Location = new Point((data.B - data.B1) / 2 + ey, defaultColumnHeight);
            stepTopLeftPinPoint.Point = rect.TopLeft;
            stepTopRightPinPoint.Point = rect.TopRight;
        }

        protected override Size MeasureOverride(Size availableSize)
        {
            // The block and the step are stacked under the column band.
            Size size = new Size(geometryRect.Width, defaultColumnHeight + stepRect.Height + geometryRect.Height);
            size.Width += StrokeThickness;
            size.Height += StrokeThickness;
            return size;
        }

        protected override void UpdateSize()
        {
            geometryRect.Width = data.B;
            geometryRect.Height = data.h1;
            stepRect.Width = data.B1;
            stepRect.Height = data.h - data.h1;
            InvalidateArrange();
        }

        protected override void UpdateScaledData(double scale)
        {
            base.UpdateScaledData(scale);
            data.B1 = ScaleValue(B1);
            data.h1 = ScaleValue(h1);
        }
    }
}
