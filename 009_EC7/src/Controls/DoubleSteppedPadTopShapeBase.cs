using System.Windows;
using System.Windows.Media;
using BraveRex.Controls;
using BraveRex.Controls.Primitives;
using EC7.Media;

namespace EC7.Controls
{
    /// <summary>
    /// Defines the base for the stepped pad top view visuals and drawings.
    /// </summary>
    public abstract class DoubleSteppedPadTopShapeBase : DoubleSquarePadTopShapeBaseImpl
    {
        /// <value>The default value of <see cref="L1"/> property.</value>
        protected const double defaultL1 = 60;

        /// <value>A Rectangle defining the area to be filled to display the up step section (i.e. the anchorage area).</value>
        protected readonly RectangleGeometry baseGeometry = new RectangleGeometry();

        protected Rect baseRect;
        /// <value>Stores the 'step section' area defined by the lower step column.</value>
        protected Rect BaseRect
        {
            get
            {
                return baseRect;
            }
            set
            {
                var oldValue = baseRect;
                baseRect = value;

                // Called on every set, even when the new rectangle equals the old one, so the
                // geometry and dimensions are always refreshed.
                OnBaseRectChanged(oldValue, value);
            }
        }

        /// <value>A dimension defining the lower step column lenght dimension.</value>
        protected readonly Dimension B1Dimension = new Dimension();
        /// <value>A dimension defining the step section width.</value>
        protected readonly Dimension L1Dimension = new Dimension();

        /// <value>Stores the first point of the step section lenght dimension.</value>
        protected readonly PinPoint baseTopLeftPinPoint = new PinPoint();
        /// <value>Stores the first point of the step section length dimension.</value>
        protected readonly PinPoint baseTopRightPinPoint = new PinPoint();
        /// <value>Stores the second point of the step section length dimension.</value>
        protected readonly PinPoint baseBottomLeftPinPoint = new PinPoint();
        
        /// <value>Gets or sets the base step section width.</value>
        /// <summary>The base outline is drawn with the pad.</summary>
        protected DoubleSteppedPadTopShapeBase()
        {
            AddShapePart(new System.Collections.Generic.KeyValuePair<string, System.Windows.Media.Geometry>("Base", baseGeometry), Pen, Fill, geometries);
        }

        public static readonly DependencyProperty L1Property =
            DependencyProperty.Register("L1", typeof(double), typeof(DoubleSteppedPadTopShapeBase),
                new FrameworkPropertyMetadata(defaultL1, OnL1PropertyChanged, CoerceL1));

        /// <value>Gets or sets the base step section width.</value>
        public double L1
        {
            get { return (double)GetValue(L1Property); }
            set { SetValue(L1Property, value); }
        }

        private static object CoerceL1(DependencyObject d, object value)
        {
            // L1 goes through the same dimension coercion used for the other foundation sizes.
            return FoundationShape.CoerceDimension((double)value);
        }

        private static void OnL1PropertyChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            var shape = d as DoubleSteppedPadTopShapeBase;
            // Change notifications from any other object type are ignored.
            if (shape != null)
                shape.UpdateL1((double)e.NewValue);
        }

        private void UpdateL1(double value)
        {
            // The dependency property keeps the value as entered; only the copy in data is scaled
            // into drawing units.
            double scaledValue = ScaleValue(value);
            double oldValue = data.L1;
            data.L1 = scaledValue;
            // Subclasses can override this to react, and the base rect is recomputed from the new
            // value.
            OnL1Changed(oldValue, scaledValue);
        }

        /// <summary>
        /// Called when the value of L1 property changes.
        /// </summary>
        /// <param name="oldValue">L1 old value.</param>
        /// <param name="newValue">L1 new value.</param>
        protected virtual void OnL1Changed(double oldValue, double newValue)
        {
            // Uses the scaled B1 from data with the scaled L1 in newValue, like the column
            // handlers which pass both scaled values from data.
            BaseRect = CalculateBaseRect(Column1Rect, Column2Rect, newValue, data.B1);
        }

        /// <value>Gets or sets the step section length.</value>
        public static readonly DependencyProperty B1Property =
            DependencyProperty.Register("B1", typeof(double), typeof(DoubleSteppedPadTopShapeBase),
                new FrameworkPropertyMetadata(defaultB1, OnB1PropertyChanged, CoerceB1));

        /// <value>Gets or sets the step section height.</value>
        public double B1
        {
            get { return (double)GetValue(B1Property); }
            set { SetValue(B1Property, value); }
        }

        private static object CoerceB1(DependencyObject d, object value)
        {
            return FoundationShape.CoerceDimension((double)value);
        }

        private static void OnB1PropertyChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            var shape = d as DoubleSteppedPadTopShapeBase;
            if (shape != null)
                shape.UpdateB1((double)e.NewValue);
        }

        private void UpdateB1(double value)
        {
            double scaledValue = ScaleValue(value);
            double oldValue = data.B1;
            data.B1 = scaledValue;
            OnB1Changed(oldValue, scaledValue);
        }

        /// <summary>
        /// Called when the value of B1 property changes.
        /// </summary>
        /// <param name="oldValue">B1 old value.</param>
        /// <param name="newValue">B1 new value.</param>
        protected virtual void OnB1Changed(double oldValue, double newValue)
        {
            // Pairs the scaled L1 from data with the scaled newValue.
            BaseRect = CalculateBaseRect(Column1Rect, Column2Rect, data.L1, newValue);
        }

        /// <summary>
        /// Called when the value of BaseRect property changes.
        /// </summary>
        /// <param name="oldValue">BaseRect old value.</param>
        /// <param name="newValue">BaseRect new value.</param>
        protected virtual void OnBaseRectChanged(Rect oldValue, Rect newValue)
        {
            // The fill geometry has to be set before the pin points and the layout refresh, so
            // every dimension reads the new rectangle.
            baseGeometry.Rect = newValue;

            UpdateBaseDimensions();

            dimensionDrawer.UpdateLayout(false);
        }

        /// <summary>
        /// Updates dimensions that are bound to <see cref="BaseRect"/> property.
        /// </summary>
        protected void UpdateBaseDimensions()
        {
            // These three corners anchor the B1 and L1 dimensions; the bottom-right corner is not
            // pinned.
            baseBottomLeftPinPoint.Point = BaseRect.BottomLeft;
            baseTopLeftPinPoint.Point = BaseRect.TopLeft;
            baseTopRightPinPoint.Point = BaseRect.TopRight;
        }

        /// <summary>
        /// Calculates the rectangle area to be filled that represent the step section.
        /// </summary>
        /// <param name="column1Rect">The intersection area of lower column with yc line.</param>
        /// <param name="column2Rect">The intersection area of upper column with yc line.</param>
        /// <param name="L1">The width.</param>
        /// <param name="B1">The height.</param>
        /// <returns>The Rectangle area to be used for fill geometry.</returns>
        protected internal static Rect CalculateBaseRect(Rect column1Rect, Rect column2Rect, double L1, double B1)
        {
            // Calc base width
            var B = column2Rect.Right - column1Rect.Left;

            // Calc extension dimensions
            var l1 = (L1 - B) / 2; // Horizontal extension (of column 1 and column 2)
            // When B1 is smaller than a column height the extension goes negative and the step
            // edge falls inside that column.
            var ey = (B1 - column1Rect.Height) / 2; // Vertical extension
            var b2 = (B1 - column2Rect.Height) / 2; // Vertical extension

            // The corners come from opposite columns: top-left from column 1 pushed out by (l1,
            // ey), bottom-right from column 2 pushed out by (l1, b2). Example: column1 at x 0..30,
            // height 20; column2 ending at x 100, height 30; L1 = 120, B1 = 40 gives B = 100, l1 =
            // 10, ey = 10, b2 = 5, so the step spans x -10..110.
            return new Rect(column1Rect.TopLeft - new Vector(l1, ey), column2Rect.BottomRight + new Vector(l1, b2));
        }

        protected override void OnColumn1RectChanged(Rect oldValue, Rect newValue)
        {
            column1Geometry.Rect = newValue;
            UpdateColumn1Dimensions();

            // A change of the defining geometry sets this flag to skip one base rect
            // recalculation; it is cleared here so only that single change is skipped.
            if (isDefiningGeometryChanged)
                isDefiningGeometryChanged = false;
            else
            {
                // Update base rect
                BaseRect = CalculateBaseRect(newValue, Column2Rect, data.L1, data.B1);
                // The layout is refreshed again after the base rect update even though
                // OnBaseRectChanged already refreshes it.
                dimensionDrawer.UpdateLayout(false);
            }

            // The section and axial line are updated on both paths, whether or not the base rect
            // was recalculated.
            UpdateSection1();
            axialLine.StartPoint = newValue.GetCenter();
        }

        protected override void OnColumn2RectChanged(Rect oldValue, Rect newValue)
        {
            column2Geometry.Rect = newValue;
            UpdateColumn2Dimensions();

            // Update base rect
            BaseRect = CalculateBaseRect(Column1Rect, newValue, data.L1, data.B1);
            dimensionDrawer.UpdateLayout(false);

            UpdateSection2();
            axialLine.EndPoint = newValue.GetCenter();
        }

        /// <summary>
        /// L1 and B1 are rescaled from the unscaled properties whenever the scale changes, so data
        /// never holds a stale scale.
        /// </summary>
        protected override void UpdateScaledData(double scale)
        {
            base.UpdateScaledData(scale);
            // Only the stored values are updated here; the base rect is not recalculated by this
            // method.
            data.B1 = ScaleValue(B1);
            data.L1 = ScaleValue(L1);
        }

        protected internal new struct Data
        {
            // Fissure anchorage dimensions
            public double L { get; set; } // Anchorage width
            public double B { get; set; } // Anchorage lenght

            // Column dimensions
            public double L1 { get; set; } // Step section width
            public double B1 { get; set; } // Step section lenght
            public double l1 { get; set; } // Column 1 width
            public double l2 { get; set; } // Column 2 width
            public double b1 { get; set; } // Column 1 lenght
            public double b2 { get; set; } // Column 2 lenght

            // Extension dimensions
            public double ey { get; set; } // Vertical extension
            public double ex1 { get; set; } // Horizontal extension in column 1
            public double ex2 { get; set; } // Horizontal extension in column 2
        }
    }
}
