using System.Windows;
using System.Windows.Media;
using BraveRex.Controls.Primitives;
using EC7.Media;

namespace EC7.Controls
{
    /// <summary>
    /// Section through a rectangular foundation B wide and h deep, seen from SectionSide, with the
    /// column (ey off the axis) drawn in a band of defaultColumnHeight above it.
    /// </summary>
    public abstract class SquareFoundationSectionShapeBase : FoundationSectionShape
    {
        protected const string DimensionLabelTextDimensionAName = "eyDimension";
        protected const string DimensionLabelTextDimensionYName = "eyDimension";
        protected const string DimensionLabelTExtY名称 = DimensionLabelTextDimensionYName;

        protected readonly RectangleGeometry geometry = new RectangleGeometry();
        protected readonly RectangleGeometry columnGeometry = new RectangleGeometry();

        protected readonly PinPoint bottomLeftPinPoint = new PinPoint();
        protected readonly PinPoint bottomRightPinPoint = new PinPoint();
        protected readonly PinPoint bottomCenterPinPoint = new PinPoint();

        protected Dimension eyDimension = new Dimension();

        public static readonly DependencyProperty BProperty = DependencyProperty.Register("B", typeof(double), typeof(SquareFoundationSectionShapeBase),
            new FrameworkPropertyMetadata(defaultB, (d, e) => (d as SquareFoundationSectionShapeBase)?.UpdateB((double)e.NewValue), (d, value) => CoerceDimension((double)value)));
        public static readonly DependencyProperty SectionSideProperty = DependencyProperty.Register("SectionSide", typeof(SectionSide), typeof(SquareFoundationSectionShapeBase),
            new FrameworkPropertyMetadata(SectionSide.Right, (d, e) => (d as SquareFoundationSectionShapeBase)?.OnSectionSideChanged((SectionSide)e.OldValue, (SectionSide)e.NewValue)));

        /// <summary>The column is drawn with the section.</summary>
        protected SquareFoundationSectionShapeBase()
        {
            AddShapePart(new System.Collections.Generic.KeyValuePair<string, System.Windows.Media.Geometry>("Column", columnGeometry), Pen, Fill, geometries);
        }

        public double B
        {
            get => (double)GetValue(BProperty);
            set => SetValue(BProperty, value);
        }

        /// <summary>The side the section is seen from; seen from the right, ey is mirrored.</summary>
        public SectionSide SectionSide
        {
            get => (SectionSide)GetValue(SectionSideProperty);
            set => SetValue(SectionSideProperty, value);
        }

        private void UpdateB(double value)
        {
            data.B = ScaleValue(value);
            UpdateSize();
            InvalidateMeasure();
            InvalidateArrange();
        }

        protected virtual void OnSectionSideChanged(SectionSide oldValue, SectionSide newValue)
        {
            InvalidateArrange();
        }

        /// <summary>
        /// The column rectangle: width wide, centred ey off the middle of bounds (mirrored when
        /// seen from the right), in the band of defaultColumnHeight at the top.
        /// </summary>
        protected static Rect GetPlotRect(Rect bounds, double ey, double width, SectionSide side)
        {
            if (side == SectionSide.Right)
                ey = -ey;
            return new Rect(bounds.Width / 2 + ey - width / 2, 0, width, defaultColumnHeight);
        }

        /// <summary>The outline B wide and h deep whose bottom edge is centred on bottomCenter.</summary>
        protected static Rect CalculateGeometryRect(Point bottomCenter, double B, double h) =>
            new Rect(bottomCenter.X - B / 2, bottomCenter.Y - h, B, h);

        protected virtual void ArrangeGeometry()
        {
            GeometryRect = CalculateGeometryRect(AxesCenter + ZeroOffset, data.B, data.h);
            dimensionDrawer.UpdateLayout(false);
        }

        protected override Size ArrangeOverride(Size finalSize)
        {
            Size size = base.ArrangeOverride(finalSize);
            ArrangeGeometry();
            return size;
        }

        protected override Size MeasureOverride(Size availableSize)
        {
            // The outline sits under the column band; the stroke thickness keeps it from being
            // clipped.
            Size size = geometryRect.Size;
            size.Height += defaultColumnHeight + StrokeThickness;
            size.Width += StrokeThickness;
            return size;
        }

        protected override void OnGeometryRectChanged(Rect oldValue, Rect newValue)
        {
            geometry.Rect = newValue;
            UpdateGeometryDimensions();
        }

        protected override void OnColumnRectChanged(Rect oldValue, Rect newValue)
        {
            columnGeometry.Rect = newValue;
        }

        /// <summary>Moves the bottom pins, in the local frame under the column band.</summary>
        protected virtual void UpdateGeometryDimensions()
        {
            var rect = GeometryRect;
            rect.Location = new Point(0, defaultColumnHeight);
            bottomLeftPinPoint.Point = rect.BottomLeft;
            bottomRightPinPoint.Point = rect.BottomRight;
            bottomCenterPinPoint.Point = new Point(rect.Width / 2, rect.Bottom);
        }

        protected override void UpdateSize()
        {
            geometryRect.Width = data.B;
            geometryRect.Height = data.h;
            InvalidateArrange();
        }

        protected override Geometry DefiningGeometry => geometry;

        protected override void UpdateScaledData(double scale)
        {
            base.UpdateScaledData(scale);
            data.B = ScaleValue(B);
        }
    }
}
