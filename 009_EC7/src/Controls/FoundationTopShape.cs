using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using BraveRex.Controls;
using BraveRex.Controls.Primitives;
using BraveRex.Media;

namespace EC7.Controls {
	/// <summary>
	/// Defines a base class for all non-filled shapes being displayed on
	/// a control displaying in the top view.
	/// </summary>
	public abstract class FoundationTopShape: FoundationShape {
		private static readonly Vector XAxisDirection = new Vector(1, 0);
		/// <summary>
		/// Y is negative because screen coordinates grow downward, so the vertical axis is drawn
		/// upward from the centre.
		/// </summary>
		private static readonly Vector YAxisDirection = new Vector(0, -1);
		private static readonly Vector XAxisLabelOffset = new Vector(8, 0);
		private static readonly Vector YAxisLabelOffset = new Vector(0, 8);

		private readonly ArrowGeometry xAxisGeometry = new ArrowGeometry();
		private readonly ArrowGeometry yAxisGeometry = new ArrowGeometry();
		private readonly TextBlock xAxisText = new TextBlock { Text = xAxisName };
		private readonly TextBlock yAxisText = new TextBlock { Text = yAxisName };
		private readonly LabelShapePart xAxisTextPart = new LabelShapePart(xAxisName);
		private readonly LabelShapePart yAxisTextPart = new LabelShapePart(yAxisName);

		private Pen sectionPen = new Pen();

		/// <summary>Identifies the <see cref="b1"/> dependency property.</summary>
		public static readonly DependencyProperty b1Property;

		/// <summary>
		/// Gets the pen, the line brush of which is updated according
		/// to the <seealso cref="FoundationShape.Stroke"/> property.
		/// </summary>
		protected Pen SectionPen { get { return this.sectionPen; } private set { this.sectionPen = value; } }

		static FoundationTopShape() {
			// The overrides route each change into the virtual handlers, so subclasses can extend
			// them. Calling base keeps the axes updated.
			FoundationShape.AxesCenterProperty.OverrideMetadata(typeof(FoundationTopShape), new FrameworkPropertyMetadata(OnAxesCenterChanged));
			FoundationShape.XAxisSizeProperty.OverrideMetadata(typeof(FoundationTopShape), new FrameworkPropertyMetadata(OnXAxisSizeChanged));
			FoundationShape.YAxisSizeProperty.OverrideMetadata(typeof(FoundationTopShape), new FrameworkPropertyMetadata(OnYAxisSizeChanged));

			// The default of 10 is an unscaled dimension and is coerced like any other set value.
			b1Property = DependencyProperty.Register("b1", typeof(double), typeof(FoundationTopShape),
				new FrameworkPropertyMetadata(defaultb1, Onb1Changed, Coerceb1));
		}

		/// <summary>The x and y axes and their labels are shown among the decorations.</summary>
		protected FoundationTopShape() {
			this.decorations.Add(new GeometryShapePart(xAxisName, this.xAxisGeometry) { Pen = this.XAxisPen });
			this.decorations.Add(new GeometryShapePart(yAxisName, this.yAxisGeometry) { Pen = this.YAxisPen });
			this.decorationLabels.Add(this.xAxisTextPart);
			this.decorationLabels.Add(this.yAxisTextPart);
		}

		private static void OnAxesCenterChanged(DependencyObject sender, DependencyPropertyChangedEventArgs e) {
			// The as-cast with a null check ignores any sender that is not a FoundationTopShape.
			FoundationTopShape ths = sender as FoundationTopShape;
			if (ths != null)
				ths.OnAxesCenterChanged((Point)e.OldValue, (Point)e.NewValue);
		}

		/// <summary>
		/// Performs any additional operations necessary to handle the fact
		/// that the axes center has changed.
		/// </summary>
		/// <param name="oldValue">The previous value of the axes center.</param>
		/// <param name="newValue">The new value of the axes center.</param>
		protected virtual void OnAxesCenterChanged(Point oldValue, Point newValue) {
			// A moved centre shifts both axes. Each keeps its current length.
			UpdateXAxis(newValue, this.XAxisSize);
			UpdateYAxis(newValue, this.YAxisSize);
		}

		private static void OnXAxisSizeChanged(DependencyObject sender, DependencyPropertyChangedEventArgs e) {
			FoundationTopShape ths = sender as FoundationTopShape;
			if (ths != null)
				ths.OnXAxisSizeChanged((double)e.OldValue, (double)e.NewValue);
		}

		/// <summary>
		/// Performs any additional operations necessary to handle the fact
		/// that the x-axis size has changed.
		/// </summary>
		/// <param name="oldValue">The previous value of the x-axis size.</param>
		/// <param name="newValue">The new value of the x-axis size.</param>
		protected virtual void OnXAxisSizeChanged(double oldValue, double newValue) {
			// Only the x axis depends on XAxisSize, so the y axis is left unchanged.
			this.UpdateXAxis(this.AxesCenter, newValue);
		}

		private static void OnYAxisSizeChanged(DependencyObject sender, DependencyPropertyChangedEventArgs e) {
			FoundationTopShape ths = sender as FoundationTopShape;
			if (ths != null)
				ths.OnYAxisSizeChanged((double)e.OldValue, (double)e.NewValue);
		}

		/// <summary>
		/// Performs any additional operations necessary to handle the fact
		/// that the y-axis size has changed.
		/// </summary>
		/// <param name="oldValue">The previous value of the y-axis size.</param>
		/// <param name="newValue">The new value of the y-axis size.</param>
		protected virtual void OnYAxisSizeChanged(double oldValue, double newValue) {
			// Only the y axis depends on YAxisSize. The x axis is unchanged.
			this.UpdateYAxis(this.AxesCenter, newValue);
		}

		/// <summary>Performs any additional operations necessary to handle the fact
		/// that the stroke has changed.</summary>
		/// <param name="oldValue"><seealso cref="FoundationShape.Stroke"/>'s old value.</param>
		/// <param name="newValue"><seealso cref="FoundationShape.Stroke"/>'s new value.</param>
		protected override void OnStrokeChanged(Brush oldValue, Brush newValue) {
			base.OnStrokeChanged(oldValue, newValue);
			// The section pen shares the outline's brush, so section lines always match the stroke
			// colour. The base handler runs first.
			this.SectionPen.Brush = newValue;
		}

		private static object Coerceb1(DependencyObject sender, object value) {
			// b1 goes through the same coercion as the other foundation dimensions before it is
			// stored or reported as changed.
			return FoundationShape.CoerceDimension((double)value);
		}

		private static void Onb1Changed(DependencyObject sender, DependencyPropertyChangedEventArgs e) {
			FoundationTopShape ths = sender as FoundationTopShape;
			if (ths != null)
				ths.Onb1Changed((double)e.NewValue);
		}

		/// <summary>
		/// Gets or sets the distance between the x-axis for this shape and the left-bound edge
		/// of the shape.
		/// </summary>
		public double b1 { get { return (double)this.GetValue(b1Property); } set { this.SetValue(b1Property, value); } }

		/// <summary>Performs any additional operations necessary to handle the fact
		/// that the distance between the x-axis for this shape and the left-bound edge
		/// of the shape has changed.
		/// </summary>
		/// <param name="newValue"><seealso cref="b1"/>'s new value.</param>
		protected virtual void Onb1Changed(double newValue) {
			// Stores the scaled value, not the raw one. The old scaled value is read before it is
			// overwritten so the overload receives both values.
			double scaled = this.ScaleValue(newValue);
			double oldValue = this.data.b1;
			this.data.b1 = scaled;
			this.Onb1Changed(oldValue, scaled);
		}

		/// <summary>Performs any additional operations necessary to handle the fact
		/// that the scaled distance between the x-axis for this shape and the left-bound edge
		/// of the shape has changed.
		/// </summary>
		/// <param name="oldValue">The previous scaled value.</param>
		/// <param name="newValue">The new scaled value.</param>
		protected virtual void Onb1Changed(double oldValue, double newValue) { }

		/// <summary>Updates the horizontal axis of the shape.</summary>
		/// <param name="center">The position of the axes center.</param>
		/// <param name="length">The length of the axis.</param>
		protected void UpdateXAxis(Point center, double length) {
			this.xAxisGeometry.StartPoint = center;
			// With length 50 and centre (100,100), the end point is (150,100).
			Point end = center + XAxisDirection * length;
			this.xAxisGeometry.EndPoint = end;

			// The x label spans 8 units on either side of the axis tip, so it is 16 units wide and
			// centred on the end point.
			this.xAxisTextPart.EndPoint = end + XAxisLabelOffset;
			this.xAxisTextPart.StartPoint = end - XAxisLabelOffset;
		}

		/// <summary>Updates the vertical axis of the shape.</summary>
		/// <param name="center">The position of the axes center.</param>
		/// <param name="length">The length of the axis.</param>
		protected void UpdateYAxis(Point center, double length) {
			this.yAxisGeometry.StartPoint = center;
			// With length 50 and centre (100,100), the end point is (100,50).
			Point end = center + YAxisDirection * length;
			this.yAxisGeometry.EndPoint = end;

			var size = this.yAxisText.DesiredSize;
			// Places the label to the left of the axis tip and 8 units below it. Its width is 1.5
			// times the text's measured width, e.g. 40 wide gives 60. Before the text is first
			// measured, DesiredSize is zero, so the label collapses onto the tip.
			this.yAxisTextPart.StartPoint = end - (size.Width * 1.5 * XAxisDirection) - YAxisLabelOffset;
			this.yAxisTextPart.EndPoint = end - YAxisLabelOffset;
		}

		/// <summary>Updates the scaled values of all unscaled members based on the
		/// specified scale factor.</summary>
		/// <param name="scale">Represents the scaling factor.</param>
		protected override void UpdateScaledData(double scale) {
			base.UpdateScaledData(scale);
			// The raw b1 stays in the dependency property and only the scaled copy is stored in
			// data. It is recomputed whenever the scale changes, because Onb1Changed fires only
			// when b1 itself changes.
			this.data.b1 = this.ScaleValue(this.b1);
		}
	}
}
