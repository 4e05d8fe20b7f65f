/*
 * Models a pad cross-section as a base block of width B and height h1, with a step of width B1 on
 * top that reaches the total height h and is shifted sideways by ey. Values set on the B1 and h1
 * dependency properties are coerced, scaled into the data struct, and then passed to the change
 * hooks. Every handler that moves the step (side, B1, ey, geometry rectangle) recomputes StepRect
 * through CalculateStepRect from the same axes center. Pin points for the dimension drawer are
 * placed in local coordinates, offset down by defaultColumnHeight. Subclasses react to step moves
 * through OnStepRectChanged.
 */
using System.Windows;
using BraveRex.Controls;
using BraveRex.Controls.Primitives;
using EC7.Media;

namespace EC7.Controls
{
    public abstract class SteppedPadSection1ShapeBase : SquarePadSection1ShapeBase
    {
        /// <summary>Identifies the <see cref="B1" /> dependency property.</summary>
        public static readonly DependencyProperty B1Property = DependencyProperty.Register("B1", typeof(double), typeof(SteppedPadSection1ShapeBase), new FrameworkPropertyMetadata(defaultB1, FrameworkPropertyMetadataOptions.AffectsRender, new PropertyChangedCallback(B1PropertyChangedCallback), new CoerceValueCallback(B1CoerceValue)));
        /// <summary>Identifies the <see cref="h1" /> dependency property.</summary>
        public static readonly DependencyProperty h1Property = DependencyProperty.Register("h1", typeof(double), 
            typeof(SteppedPadSection1ShapeBase), new FrameworkPropertyMetadata(defaulth1, FrameworkPropertyMetadataOptions.AffectsRender | FrameworkPropertyMetadataOptions.AffectsMeasure, new PropertyChangedCallback(h1PropertyChangedCallback), new CoerceValueCallback(h1CoerceValue)));
        /// <summary>
        /// Scaled drawing values, hiding the base Data; B1 and h1 are filled from the dependency
        /// properties through ScaleValue.
        /// </summary>
        protected internal new struct Data
        {
            private double hValue;
            private double h1Value;
            private double BValue;
            private double B1Value;
            private double b1Value;
            private double eyValue;
            public double h
            {
                get { return hValue; }
                set { hValue = value; }
            }

            public double h1
            {
                get { return h1Value; }
                set { h1Value = value; }
            }

            public double B
            {
                get { return BValue; }
                set { BValue = value; }
            }

            public double B1
            {
                get { return B1Value; }
                set { B1Value = value; }
            }

            public double b1
            {
                get { return b1Value; }
                set { b1Value = value; }
            }

            public double ey
            {
                get { return eyValue; }
                set { eyValue = value; }
            }
        }
        protected const string h1DimensionName = "h1";
        private readonly Dimension explicitB1Dimension = new Dimension();
        /// <summary>
        /// Not readonly because OnSectionSideChanged replaces it with a dimension anchored on the
        /// new side.
        /// </summary>
        private Dimension h1Dimension;
        private readonly PinPoint geometryTopLeftPinPoint = new PinPoint();
        private readonly PinPoint geometryTopRightPinPoint = new PinPoint();
        private readonly PinPoint stepTopLeftPinPoint = new PinPoint();
        private readonly PinPoint stepTopRightPinPoint = new PinPoint();

        protected Rect stepRect;

        /// <summary>
        /// Raised by the StepRect setter with the previous and new rectangle; writes straight to
        /// stepRect, as in UpdateSize, skip it.
        /// </summary>
        protected abstract void OnStepRectChanged(Rect oldValue, Rect newValue);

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

        protected override void OnSectionSideChanged(SectionSide oldValue, SectionSide newValue)
        {
            // The step is recomputed first, because its horizontal offset flips with the side.
            StepRect = CalculateStepRect(AxesCenter + ZeroOffset, data.B, data.B1, data.ey, data.h, data.h1, SectionSide);
            // The h1 dimension is rebuilt only if its label was made; the base still follows the side.
            if (dimensionLabels.FindByName(h1DimensionName) == null)
            {
                base.OnSectionSideChanged(oldValue, newValue);
                return;
            }
            var dimensions = dimensionDrawer.Dimensions;
            dimensions.Remove(h1Dimension);
            // On the right side the h1 dimension runs from the base's top-right corner down to its
            // bottom-right; on the left it runs from bottom-left up to top-left.
            switch (newValue)
            {
                case SectionSide.Right:
                    h1Dimension = CreateDimension<Dimension>(CreateDimension, dimensions, h1DimensionName, dimensionLabels.FindByName(h1DimensionName), geometryTopRightPinPoint, bottomRightPinPoint, null);
                    break;
                case SectionSide.Left:
                    h1Dimension = CreateDimension<Dimension>(CreateDimension, dimensions, h1DimensionName, dimensionLabels.FindByName(h1DimensionName), bottomLeftPinPoint, geometryTopLeftPinPoint, null);
                    break;
            }
            base.OnSectionSideChanged(oldValue, newValue);
        }

        /// <summary>
        /// Gets or sets the B1 dimension of the step.
        /// </summary>
        public double B1
        {
            get => (double)GetValue(B1Property);
            set => SetValue(B1Property, value);
        }

        private static object B1CoerceValue(DependencyObject d, object value)
        {
            return CoerceDimension((double)value);
        }

        private static void B1PropertyChangedCallback(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            var shape = d as SteppedPadSection1ShapeBase;
            if (shape != null)
                shape.B1PropertyChangedCallback((double)e.NewValue);
        }

        private void B1PropertyChangedCallback(double value)
        {
            // Stores the scaled value, so data.B1 is in drawing units while the B1 property keeps
            // the unscaled value.
            double newValue = ScaleValue(value);
            double oldValue = data.B1;
            data.B1 = newValue;
            OnB1Changed(oldValue, newValue);
        }

        /// <summary>
        /// Gets or sets the h1 dimension of the step.
        /// </summary>
        public double h1
        {
            get => (double)GetValue(h1Property);
            set => SetValue(h1Property, value);
        }

        private static object h1CoerceValue(DependencyObject d, object value)
        {
            return CoerceDimension((double)value);
        }

        private static void h1PropertyChangedCallback(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            var shape = d as SteppedPadSection1ShapeBase;
            if (shape != null)
                shape.h1PropertyChangedCallback((double)e.NewValue);
        }

        private void h1PropertyChangedCallback(double value)
        {
            double newValue = ScaleValue(value);
            double oldValue = data.h1;
            data.h1 = newValue;
            Onh1Changed(oldValue, newValue);
        }

        protected virtual void OnB1Changed(double oldValue, double newValue)
        {
            // Uses newValue directly; data.B1 already holds the same value from the callback.
            StepRect = CalculateStepRect(AxesCenter + ZeroOffset, data.B, newValue, data.ey, data.h, data.h1, SectionSide);
            dimensionDrawer.UpdateLayout(false);
        }

        protected virtual void Onh1Changed(double oldValue, double newValue)
        {
        }

        protected override void Onb1Changed(double oldValue, double newValue)
        {
            base.Onb1Changed(oldValue, newValue);
            dimensionDrawer.UpdateLayout(false);
        }

        protected override void OneyChanged(double oldValue, double newValue)
        {
            base.OneyChanged(oldValue, newValue);
            // Recomputed after the base handler so the step uses the ey offset the base has just
            // processed.
            StepRect = CalculateStepRect(AxesCenter + ZeroOffset, data.B, data.B1, newValue, data.h, data.h1, SectionSide);
            InvalidateArrange();
        }

        protected void UpdateStepDimensions()
        {
            var rect = stepRect;
            double ey = data.ey;

            // ey is negated on the right side, as in CalculateStepRect, so both calculations shift
            // the step the same way.
            switch (SectionSide)
            {
                case SectionSide.Right:
                    ey = -ey;
                    break;
            }

            // Local x is the centered offset plus ey, e.g. B=100, B1=40, ey=10 on the left gives
            // 30+10=40. The top sits at defaultColumnHeight, with the size kept from stepRect.
            rect.Location = new Point((data.B - data.B1) / 2 + ey, defaultColumnHeight);
            stepTopLeftPinPoint.Point = rect.TopLeft;
            stepTopRightPinPoint.Point = rect.TopRight;
        }

        /// <summary>
        /// The step's top is h above bottomCenter, and its height is h - h1, so it ends where the
        /// base of height h1 begins. Example: center (50,100), B1=40, ey=10, h=80, h1=30 on the
        /// left gives Rect(40, 20, 40, 50). WPF's Rect throws for a negative size, so h1 must not
        /// exceed h.
        /// </summary>
        protected static Rect CalculateStepRect(Point bottomCenter, double B, double B1, double ey, double h, double h1, SectionSide side)
        {
            if (side == SectionSide.Right)
                ey = -ey;
            return new Rect(bottomCenter.X + ey - B1 / 2, bottomCenter.Y - h, B1, h - h1);
        }

        /// <summary>
        /// Arranges the geometry contained by the current <see cref="FoundationShape" />.
        /// </summary>
        protected override void ArrangeGeometry()
        {
            // The base block uses h1 as its height, not h; the step supplies the rest.
            GeometryRect = CalculateGeometryRect(AxesCenter + ZeroOffset, data.B, data.h1);
            dimensionDrawer.UpdateLayout(false);
            explicitB1Dimension.GeometryToAvoid = ColumnRect;
        }

        protected override Size MeasureOverride(Size availableSize)
        {
            // The base is moved below the step and the step to the top margin before the union.
            // With a step height of 50 and a base height of 30, the union is 80 high, plus
            // defaultColumnHeight and the stroke thickness.
            var rect = geometryRect;
            rect.Location = new Point(geometryRect.X, defaultColumnHeight + StepRect.Height);
            var step = StepRect;
            step.Location = new Point(step.X, defaultColumnHeight);
            rect.Union(step);
            var size = rect.Size;
            double thickness = StrokeThickness;
            // defaultColumnHeight adds back the top margin, and the stroke thickness keeps the outline from
            // being clipped.
            size.Height += defaultColumnHeight;
            size.Width += thickness;
            size.Height += thickness; return size;
        }

        protected override void OnGeometryRectChanged(Rect oldValue, Rect newValue)
        {
            base.OnGeometryRectChanged(oldValue, newValue);
            // Keeps the step aligned whenever the base rectangle moves or resizes.
            StepRect = CalculateStepRect(AxesCenter + ZeroOffset, data.B, data.B1, data.ey, data.h, data.h1, SectionSide);
        }

        protected override void UpdateGeometryDimensions()
        {
            var rect = GeometryRect;

            // The base's top is placed at defaultColumnHeight + h - h1, directly under the step
            // that UpdateStepDimensions puts at defaultColumnHeight.
            rect.Location = new Point(0, defaultColumnHeight + data.h - data.h1);

            bottomLeftPinPoint.Point = rect.BottomLeft;
            bottomRightPinPoint.Point = rect.BottomRight;
            geometryTopLeftPinPoint.Point = rect.TopLeft;
            geometryTopRightPinPoint.Point = rect.TopRight;
            bottomCenterPinPoint.Point = new Point(rect.Width / 2, rect.Bottom);
        }

        protected override void UpdateScaledData(double scale)
        {
            base.UpdateScaledData(scale);
            // The base only rescales its own values, so B1 and h1 are rescaled here from the
            // current property values.
            data.B1 = ScaleValue(B1);
            data.h1 = ScaleValue(h1);
        }

        protected override void UpdateSize()
        {
            // The ref locals write into the fields themselves, so the StepRect setter and
            // OnStepRectChanged are not run here. Only sizes change; locations are left to the
            // other calculations.
            ref var rect = ref geometryRect;
            rect.Height = data.h1;

            rect = ref geometryRect;
            rect.Width = data.B;

            rect = ref stepRect;
            // The step height is h - h1, and setting a negative Height on a WPF Rect throws, so h1
            // must not exceed h.
            rect.Height = data.h - data.h1;

            rect = ref stepRect;
            rect.Width = data.B1;
        }
    }
}
