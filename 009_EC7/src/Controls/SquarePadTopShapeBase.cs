using System.Collections.Generic;
using System.Windows;
using System.Windows.Media;
using BraveRex.Controls.Primitives;
using EC7.Media;

namespace EC7.Controls
{
    /// <summary>
    /// Top view of a rectangular pad (L by B) carrying column 1 at ex1, ey from the pad centre. It
    /// keeps the pad and column rectangles, their pin points and the section marker through column 1.
    /// </summary>
    public abstract class SquarePadTopShapeBase : PadTopShape
    {
        protected readonly RectangleGeometry geometry = new RectangleGeometry();
        protected readonly RectangleGeometry column1Geometry = new RectangleGeometry();
        protected readonly SectionMarkerVisual section1Visual = new SectionMarkerVisual();

        protected readonly PinPoint centerPinPoint = new PinPoint();
        protected readonly PinPoint column1CenterPinPoint = new PinPoint();
        protected readonly PinPoint column1TopLeftPinPoint = new PinPoint();
        protected readonly PinPoint column1TopRightPinPoint = new PinPoint();
        protected readonly PinPoint column1BottomLeftPinPoint = new PinPoint();
        protected readonly PinPoint column1BottomRightPinPoint = new PinPoint();

        protected Rect geometryRect;
        protected Rect column1Rect;

        public static readonly DependencyProperty LProperty = DependencyProperty.Register("L", typeof(double), typeof(SquarePadTopShapeBase),
            new FrameworkPropertyMetadata(defaultL, (d, e) => (d as SquarePadTopShapeBase)?.UpdateL((double)e.NewValue), (d, value) => CoerceDimension((double)value)));
        public static readonly DependencyProperty BProperty = DependencyProperty.Register("B", typeof(double), typeof(SquarePadTopShapeBase),
            new FrameworkPropertyMetadata(defaultB, (d, e) => (d as SquarePadTopShapeBase)?.UpdateB((double)e.NewValue), (d, value) => CoerceDimension((double)value)));

        /// <summary>Column 1 is drawn with the pad, and its section marker among the decorations.</summary>
        protected SquarePadTopShapeBase()
        {
            AddShapePart(new KeyValuePair<string, Geometry>("Column1", column1Geometry), Pen, Fill, geometries);
            decorations.Add(new VisualShapePart("Section1", section1Visual));
        }

        public double L
        {
            get => (double)GetValue(LProperty);
            set => SetValue(LProperty, value);
        }

        public double B
        {
            get => (double)GetValue(BProperty);
            set => SetValue(BProperty, value);
        }

        private void UpdateL(double value)
        {
            data.L = ScaleValue(value);
            UpdateSize();
        }

        private void UpdateB(double value)
        {
            data.B = ScaleValue(value);
            UpdateSize();
        }

        /// <summary>The pad outline; each assignment reports the change.</summary>
        protected Rect GeometryRect
        {
            get { return geometryRect; }
            set
            {
                Rect oldValue = geometryRect;
                geometryRect = value;
                OnGeometryRectChanged(oldValue, value);
            }
        }

        /// <summary>The outline of column 1; each assignment reports the change.</summary>
        protected Rect Column1Rect
        {
            get { return column1Rect; }
            set
            {
                Rect oldValue = column1Rect;
                column1Rect = value;
                OnColumn1RectChanged(oldValue, value);
            }
        }

        protected abstract void OnColumn1RectChanged(Rect oldValue, Rect newValue);

        protected virtual void OnGeometryRectChanged(Rect oldValue, Rect newValue)
        {
            geometry.Rect = newValue;
            centerPinPoint.Point = newValue.GetCenter();
            AxesCenter = newValue.GetCenter();
            Column1Rect = CalculateColumn1Rect(data.L, data.B, data.ex1, data.ey, data.l1, data.b1);
        }

        protected internal static Rect CalculateColumn1Rect(double L, double B, double ex1, double ey, double l1, double b1) =>
            new Rect(L / 2 + ex1 - l1 / 2, B / 2 - ey - b1 / 2, l1, b1);

        protected override void Onex1Changed(double oldValue, double newValue)
        {
            Column1Rect = CalculateColumn1Rect(data.L, data.B, newValue, data.ey, data.l1, data.b1);
        }

        protected override void Onl1Changed(double oldValue, double newValue)
        {
            Column1Rect = CalculateColumn1Rect(data.L, data.B, data.ex1, data.ey, newValue, data.b1);
        }

        protected override void Onb1Changed(double oldValue, double newValue)
        {
            Column1Rect = CalculateColumn1Rect(data.L, data.B, data.ex1, data.ey, data.l1, newValue);
        }

        protected override void OneyChanged(double oldValue, double newValue)
        {
            Column1Rect = CalculateColumn1Rect(data.L, data.B, data.ex1, newValue, data.l1, data.b1);
        }

        protected virtual void UpdateColumn1Dimensions()
        {
            column1CenterPinPoint.Point = Column1Rect.GetCenter();
            column1TopLeftPinPoint.Point = Column1Rect.TopLeft;
            column1TopRightPinPoint.Point = Column1Rect.TopRight;
            column1BottomLeftPinPoint.Point = Column1Rect.BottomLeft;
            column1BottomRightPinPoint.Point = Column1Rect.BottomRight;
        }

        /// <summary>
        /// The section line runs through mid-height of the pad at column 1's X, as column 2's does.
        /// </summary>
        protected void UpdateSection1()
        {
            double yPlanePosition = GeometryRect.Height / 2;
            section1Visual.Center = new Point(column1CenterPinPoint.Point.X, yPlanePosition);
            section1Visual.Padding1 = yPlanePosition + defaultLargeSectionPadding;
            section1Visual.Padding2 = yPlanePosition + defaultSmallSectionPadding;
        }

        protected override void UpdateSize()
        {
            GeometryRect = new Rect(0, 0, data.L, data.B);
        }

        protected override Geometry DefiningGeometry => geometry;

        protected override void UpdateScaledData(double scale)
        {
            base.UpdateScaledData(scale);
            data.L = ScaleValue(L);
            data.B = ScaleValue(B);
        }
    }
}
