/*
 * Adds a second rectangular column to the square pad top shape, placed by the offset ex2, the size
 * l2 by b2 and the shared ey. Each of these dependency properties is scaled into the shared data
 * record and then rebuilds Column2Rect. Changes to ey or to the pad's GeometryRect also rebuild
 * it. Every assignment to Column2Rect calls the abstract OnColumn2RectChanged, which is how
 * derived shapes respond. UpdateColumn2Dimensions and UpdateSection2 read the stored rectangle to
 * move the pin points and the section marker.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using System.Windows.Shapes;

using BraveRex.Controls;
using BraveRex.Controls.Primitives;

using EC7.Media;

namespace EC7.Controls
{
    public abstract class DoubleSquarePadTopShapeBase : SquarePadTopShapeBase
    {
        protected readonly RectangleGeometry column2Geometry = new RectangleGeometry();
        protected readonly SectionMarkerVisual section2Visual = new SectionMarkerVisual();

        // Define the pin points
        protected readonly PinPoint column2CenterPinPoint = new PinPoint(), column2TopLeftPinPoint = new PinPoint(), column2TopRightPinPoint = new PinPoint(), column2bottomRightPinPoint = new PinPoint();

        protected PinPoint topCenterColumn2PinPoint = new PinPoint();

        /// <summary>
        /// Set to true after a GeometryRect change or a rescale, so derived code can tell that the
        /// defining geometry has moved.
        /// </summary>
        protected bool isDefiningGeometryChanged;

        protected Rect column2Rect;

        // Rectangle geometry bounds  of the second column
        protected Rect Column2Rect
        {
            get { return column2Rect; }
            // There is no equality check, so OnColumn2RectChanged runs on every assignment, even
            // when the rectangle is unchanged.
            set
            {
                Rect oldValue = column2Rect;

                column2Rect = value;

                this.OnColumn2RectChanged(oldValue, value);
            }
        }
        /// <summary>Column 2 is drawn with the pad, and its section marker among the decorations.</summary>
        protected DoubleSquarePadTopShapeBase()
        {
            AddShapePart(new System.Collections.Generic.KeyValuePair<string, System.Windows.Media.Geometry>("Column2", column2Geometry), Pen, Fill, geometries);
            decorations.Add(new VisualShapePart("Section2", section2Visual));
        }

        protected abstract void OnColumn2RectChanged(Rect oldValue, Rect newValue);

        #region "Column2 ex Property"
        /// <summary>
        /// The value passes through CoerceZeroableDimension, while l2 and b2 use CoerceDimension.
        /// </summary>
        public static readonly DependencyProperty ex2Property =
            DependencyProperty.Register("ex2", typeof(double), typeof(DoubleSquarePadTopShapeBase),
                new FrameworkPropertyMetadata(defaultex2, new PropertyChangedCallback(OnEx2PropertyChanged),
                    (DependencyObject d, object value) => FoundationShape.CoerceZeroableDimension((double)value)));

        private static void OnEx2PropertyChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            var shape = d as DoubleSquarePadTopShapeBase;
            if (shape != null)
            {
                shape.UpdateEx2((double)e.NewValue);
            }
        }

        /// <summary>
        /// data.ex2 holds the scaled value, while the dependency property keeps the unscaled one.
        /// Onex2Changed gets the scaled old and new values.
        /// </summary>
        private void UpdateEx2(double value)
        {
            double newValue = ScaleValue(value);
            double oldValue = data.ex2;
            data.ex2 = newValue;

            Onex2Changed(oldValue, newValue);
        }

        public double ex2
        {
            get => (double)GetValue(ex2Property);
            set => SetValue(ex2Property, value);
        }

        protected virtual void Onex2Changed(double oldValue, double newValue)
        {
            // Every other input is read from data, so it must already be scaled.
            Column2Rect = CalculateColumn2Rect(
                data.L, data.B, newValue, data.ey, data.l2, data.b2);
        }
        #endregion

        #region "Column2 l Property"
        public static readonly DependencyProperty l2Property =
            DependencyProperty.Register("l2", typeof(double), typeof(DoubleSquarePadTopShapeBase),
                new FrameworkPropertyMetadata(defaultl2, new PropertyChangedCallback(OnL2PropertyChanged),
                    (DependencyObject d, object value) => FoundationShape.CoerceDimension((double)value)));

        private static void OnL2PropertyChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            var shape = d as DoubleSquarePadTopShapeBase;
            if (shape != null)
            {
                shape.UpdateL2((double)e.NewValue);
            }
        }

        private void UpdateL2(double value)
        {
            double newValue = ScaleValue(value);
            double oldValue = data.l2;
            data.l2 = newValue;

            Onl2Changed(oldValue, newValue);
        }

        public double l2
        {
            get => (double)GetValue(l2Property);
            set => SetValue(l2Property, value);
        }

        protected virtual void Onl2Changed(double oldValue, double newValue)
        {
            Column2Rect = CalculateColumn2Rect(
                data.L, data.B, data.ex2, data.ey, newValue, data.b2);
        }
        #endregion

        #region "Column2 b Property"
        public static readonly DependencyProperty b2Property =
            DependencyProperty.Register("b2", typeof(double), typeof(DoubleSquarePadTopShapeBase),
                new FrameworkPropertyMetadata(defaultb2, new PropertyChangedCallback(OnB2PropertyChanged),
                    (DependencyObject d, object value) => FoundationShape.CoerceDimension((double)value)));

        private static void OnB2PropertyChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            var shape = d as DoubleSquarePadTopShapeBase;
            if (shape != null)
            {
                shape.UpdateB2((double)e.NewValue);
            }
        }

        private void UpdateB2(double value)
        {
            double newValue = ScaleValue(value);
            double oldValue = data.b2;
            data.b2 = newValue;

            Onb2Changed(oldValue, newValue);
        }

        public double b2
        {
            get => (double)GetValue(b2Property);
            set => SetValue(b2Property, value);
        }

        protected virtual void Onb2Changed(double oldValue, double newValue)
        {
            Column2Rect = CalculateColumn2Rect(
                data.L, data.B, data.ex2, data.ey, data.l2, newValue);
        }
        #endregion

        /// <summary>
        /// ey is shared with column 1, so the base update runs first and then column 2 is placed
        /// again with the new offset.
        /// </summary>
        protected override void OneyChanged(double oldValue, double newValue)
        {
            base.OneyChanged(oldValue, newValue);

            Column2Rect = CalculateColumn2Rect(data.L, data.B, data.ex2, newValue, data.l2, data.b2);
        }

        /// <summary>
        /// Only instances of this type and its subclasses get -15 as the default ex1. Other
        /// PadTopShape types keep their own default.
        /// </summary>
        static DoubleSquarePadTopShapeBase()
        {
            PadTopShape.ex1Property.OverrideMetadata(
                typeof(DoubleSquarePadTopShapeBase), new FrameworkPropertyMetadata(-15d));
        }

        protected override void OnGeometryRectChanged(Rect oldValue, Rect newValue)
        {
            // Raised before the base call, so the flag is already set while the base handler runs.
            isDefiningGeometryChanged = true;

            base.OnGeometryRectChanged(oldValue, newValue);

            // The rectangle is rebuilt from data, so a new L or B moves column 2 along with the
            // pad.
            Column2Rect = CalculateColumn2Rect(data.L, data.B, data.ex2,
                data.ey, data.l2, data.b2);
        }

        protected void UpdateSection2()
        {
            // The value is half the pad height, measured from zero and not from GeometryRect.Top.
            // The marker's Y therefore ignores where the column 2 rectangle sits vertically.
            double yPlanePosition = GeometryRect.Height / 2;

            section2Visual.Center = new Point(column2CenterPinPoint.Point.X, yPlanePosition);

            // The large padding and the small padding are each added to the same half height.
            section2Visual.Padding1 = yPlanePosition + defaultLargeSectionPadding;
            section2Visual.Padding2 = yPlanePosition + defaultSmallSectionPadding;
        }

        /// <summary>
        /// Call this after Column2Rect has been set, because every pin point is read from the
        /// stored rectangle.
        /// </summary>
        protected virtual void UpdateColumn2Dimensions()
        {
            Rect currentColumnRect = GeometryRect;

            column2CenterPinPoint.Point = Column2Rect.GetCenter();

            column2bottomRightPinPoint.Point = Column2Rect.BottomRight;
            column2TopLeftPinPoint.Point = Column2Rect.TopLeft;
            column2TopRightPinPoint.Point = Column2Rect.TopRight;
            // X is the horizontal center of column 2, and Y is the top edge of the whole pad, not
            // of column 2.
            topCenterColumn2PinPoint.Point = new Point(Column2Rect.TopRight.X - Column2Rect.Width / 2, currentColumnRect.TopRight.Y);
        }

        /// <summary>
        /// ex2 shifts the column's center right of L/2, and ey shifts it up from B/2. With L=100,
        /// B=60, ex2=20, ey=5, l2=30 and b2=20, the rectangle is x=50+20-15=55, y=30-5-10=15, size
        /// 30x20, so its center is (70,25).
        /// </summary>
        protected internal static Rect CalculateColumn2Rect(double L, double B, double ex2, double ey, double l2, double b2) =>
            new Rect(L / 2 + ex2 - l2 / 2, B / 2 - ey - b2 / 2, l2, b2);

        /// <summary>
        /// All three values are scaled again from the current property values. Column2Rect is not
        /// rebuilt here; the method only sets the flag.
        /// </summary>
        protected override void UpdateScaledData(double scale)
        {
            base.UpdateScaledData(scale);

            data.ex2 = ScaleValue(ex2);
            data.l2 = ScaleValue(l2);
            data.b2 = ScaleValue(b2);

            isDefiningGeometryChanged = true;
        }
    }
}
