/*
 * Draws a straight axial line between StartPoint and EndPoint with a cross centred on each end,
 * using three DrawingVisual children hosted by one Visual. Each dependency property has a static
 * callback that checks the object's type and passes the old and new values to a virtual hook. That
 * hook redraws only the children that depend on the property: the two points redraw the line and
 * both crosses, LinePen redraws only the line, and the cross size and CrossPen redraw only the
 * crosses. Nothing is drawn until a property changes, and each redraw replaces that child's
 * previous content.
 */
namespace EC7.Media;
using System.Runtime.CompilerServices;
using System.Windows;
using System.Windows.Media;
using BraveRex.Extensions;
public class ColumnsAxialLineVisual : Visual {
	public static readonly DependencyProperty StartPointProperty = DependencyProperty.Register(nameof(StartPoint), typeof(Point), typeof(ColumnsAxialLineVisual), new UIPropertyMetadata(default(Point), OnStartPointPropertyChanged));
	static void OnStartPointPropertyChanged(DependencyObject d, DependencyPropertyChangedEventArgs e) {
		if(d is ColumnsAxialLineVisual visual) visual.OnStartpoinChanged((Point)e.OldValue, (Point)e.NewValue);
	}
	/// <summary>
	/// A moved endpoint changes both the line and the crosses' orientation, so both children are
	/// redrawn.
	/// </summary>
	[MethodImpl(MethodImplOptions.NoInlining)] protected virtual void OnStartpoinChanged(Point oldValue, Point newValue) {
		this.DrawAxialLine(this.LinePen, newValue, this.EndPoint);
		this.DrawCrosses(this.CrossPen, newValue, this.EndPoint, this.CrossWidth, this.CrossHeight);
	}
	public Point StartPoint {
		get => (Point)this.GetValue(StartPointProperty);
		set => this.SetValue(StartPointProperty, value);
	}
	public static readonly DependencyProperty EndPointProperty = DependencyProperty.Register(nameof(EndPoint), typeof(Point), typeof(ColumnsAxialLineVisual), new UIPropertyMetadata(default(Point), OnEndPointPropertyChanged));
	static void OnEndPointPropertyChanged(DependencyObject d, DependencyPropertyChangedEventArgs e) {
		if(d is ColumnsAxialLineVisual visual) visual.OnEndPointChanged((Point)e.OldValue, (Point)e.NewValue);
	}
	[MethodImpl(MethodImplOptions.NoInlining)] protected virtual void OnEndPointChanged(Point oldValue, Point newValue) {
		this.DrawAxialLine(this.LinePen, this.StartPoint, newValue);
		this.DrawCrosses(this.CrossPen, this.StartPoint, newValue, this.CrossWidth, this.CrossHeight);
	}
	public Point EndPoint {
		get => (Point)this.GetValue(EndPointProperty);
		set => this.SetValue(EndPointProperty, value);
	}
	/// <summary>
	/// Coercion runs before the change callback. By default OnCoerceCrossWidth returns the value
	/// unchanged, and a derived class can override it to clamp or adjust the width.
	/// </summary>
	public static readonly DependencyProperty CrossWidthProperty = DependencyProperty.Register(nameof(CrossWidth), typeof(double), typeof(ColumnsAxialLineVisual), new UIPropertyMetadata(0.0, new PropertyChangedCallback(OnCrossWidthPropertyChanged), new CoerceValueCallback(CoerceCrossWidthProperty)));
	static object CoerceCrossWidthProperty(DependencyObject d, object value) => d is ColumnsAxialLineVisual visual ? visual.OnCoerceCrossWidth((double)value) : value;
	static void OnCrossWidthPropertyChanged(DependencyObject d, DependencyPropertyChangedEventArgs e) {
		if(d is ColumnsAxialLineVisual visual) visual.OnCrossWidthChanged((double)e.OldValue, (double)e.NewValue);
	}
	[MethodImpl(MethodImplOptions.NoInlining)] protected virtual double OnCoerceCrossWidth(double value) => value;
	[MethodImpl(MethodImplOptions.NoInlining)] protected virtual void OnCrossWidthChanged(double oldValue, double newValue) {
		this.DrawCrosses(this.CrossPen, this.StartPoint, this.EndPoint, newValue, this.CrossHeight);
	}
	public double CrossWidth {
		get => (double)this.GetValue(CrossWidthProperty);
		set => this.SetValue(CrossWidthProperty, value);
	}
	/// <summary>
	/// Works the same way as CrossWidth. The default of 0.0 keeps the crosses cleared until both
	/// sizes are non-zero.
	/// </summary>
	public static readonly DependencyProperty CrossHeightProperty = DependencyProperty.Register(nameof(CrossHeight), typeof(double), typeof(ColumnsAxialLineVisual), new UIPropertyMetadata(0.0, new PropertyChangedCallback(OnCrossHeightPropertyChanged), new CoerceValueCallback(CoerceCrossHeightProperty)));
	static object CoerceCrossHeightProperty(DependencyObject d, object value) => d is ColumnsAxialLineVisual visual ? visual.OnCoerceCrossHeight((double)value) : value;
	static void OnCrossHeightPropertyChanged(DependencyObject d, DependencyPropertyChangedEventArgs e) {
		if(d is ColumnsAxialLineVisual visual) visual.OnCrossHeightChanged((double)e.OldValue, (double)e.NewValue);
	}
	[MethodImpl(MethodImplOptions.NoInlining)] protected virtual double OnCoerceCrossHeight(double value) => value;
	[MethodImpl(MethodImplOptions.NoInlining)] protected virtual void OnCrossHeightChanged(double oldValue, double newValue) {
		this.DrawCrosses(this.CrossPen, this.StartPoint, this.EndPoint, this.CrossWidth, newValue);
	}
	public double CrossHeight {
		get => (double)this.GetValue(CrossHeightProperty);
		set => this.SetValue(CrossHeightProperty, value);
	}
	public static readonly DependencyProperty LinePenProperty = DependencyProperty.Register("LinePen", typeof(Pen), typeof(ColumnsAxialLineVisual), new UIPropertyMetadata(null, OnLinePenPropertyChanged));
	static void OnLinePenPropertyChanged(DependencyObject d, DependencyPropertyChangedEventArgs e) {
		if(d is ColumnsAxialLineVisual visual) visual.OnLinePenChanged((Pen)e.OldValue, (Pen)e.NewValue);
	}
	/// <summary>
	/// Only the line child uses this pen, so the crosses are left as they are.
	/// </summary>
	[MethodImpl(MethodImplOptions.NoInlining)] protected virtual void OnLinePenChanged(Pen oldValue, Pen newValue) => this.DrawAxialLine(newValue, this.StartPoint, this.EndPoint);
	public Pen LinePen {
		get => (Pen)this.GetValue(LinePenProperty);
		set => this.SetValue(LinePenProperty, value);
	}
	public static readonly DependencyProperty CrossPenProperty = DependencyProperty.Register("CrossPen", typeof(Pen), typeof(ColumnsAxialLineVisual), new UIPropertyMetadata(null, new PropertyChangedCallback(OnCrossPenPropertyChanged), new CoerceValueCallback(CoerceCrossPenProperty)));
	static object CoerceCrossPenProperty(DependencyObject d, object value) => d is ColumnsAxialLineVisual visual ? visual.OnCoerceCrossPen((Pen)value) : value;
	static void OnCrossPenPropertyChanged(DependencyObject d, DependencyPropertyChangedEventArgs e) {
		if(d is ColumnsAxialLineVisual visual) visual.OnCrossPenChanged((Pen)e.OldValue, (Pen)e.NewValue);
	}
	[MethodImpl(MethodImplOptions.NoInlining)] protected virtual Pen OnCoerceCrossPen(Pen value) => value;
	/// <summary>
	/// Redraws both crosses with the new pen. A null pen clears them through the early exit in
	/// DrawCrosses.
	/// </summary>
	[MethodImpl(MethodImplOptions.NoInlining)] protected virtual void OnCrossPenChanged(Pen oldValue, Pen newValue) => this.DrawCrosses(newValue, this.StartPoint, this.EndPoint, this.CrossWidth, this.CrossHeight);
	public Pen CrossPen {
		get => (Pen)this.GetValue(CrossPenProperty);
		set => this.SetValue(CrossPenProperty, value);
	}
	/// <summary>
	/// VisualCollection(this) makes this visual the parent of the children. They are added in
	/// drawing order, so the crosses render above the line. The two overrides at the end of the
	/// class expose the children to WPF.
	/// </summary>
	[MethodImpl(MethodImplOptions.NoInlining)] public ColumnsAxialLineVisual() {
		this.lineVisual = new DrawingVisual();
		this.startCrossVisual = new DrawingVisual();
		this.endCrossVisual = new DrawingVisual();
		this.children = new VisualCollection(this);
		this.children.Add(this.lineVisual);
		this.children.Add(this.startCrossVisual);
		this.children.Add(this.endCrossVisual);
	}
	/// <summary>
	/// RenderOpen discards the previous line. Disposing the context when the method ends commits
	/// the new drawing.
	/// </summary>
	[MethodImpl(MethodImplOptions.NoInlining)] void DrawAxialLine(Pen pen, Point start, Point end) {
		using var context = this.lineVisual.RenderOpen(); context.DrawLine(pen, start, end);
	}
	[MethodImpl(MethodImplOptions.NoInlining)] void DrawCrosses(Pen pen, Point start, Point end, double width, double height) {
		// Any of these cases leaves nothing to draw. When start equals end there is no direction
		// to orient the crosses by. Opening and closing each context without drawing clears any
		// earlier crosses.
		if(pen is null || start == end || width == 0.0 || height == 0.0) { this.startCrossVisual.RenderOpen().Close(); this.endCrossVisual.RenderOpen().Close(); return; };
		var direction = VectorExtensions.Normalise(end - start);
		// Rotating the axis direction by 90 degrees gives the perpendicular used for the arm that
		// spans the line.
		var normal = ColumnsAxialLineVisual.perpendicularRotation.Value.Transform(direction);
		// Both vectors are half-lengths, because each arm extends the same distance on either side
		// of its centre. For example, with a direction of (1,0), a width of 4 and a height of 6:
		// along is (2,0) and across is (0,3), so the start cross at (0,0) runs from (-2,0) to
		// (2,0) and from (0,-3) to (0,3).
		var along = direction * (width / 2.0);
		var across = normal * (height / 2.0);
		this.DrawCross(this.startCrossVisual, pen, start, across, along);
		this.DrawCross(this.endCrossVisual, pen, end, across, along);
	}
	/// <summary>
	/// Draws one arm along the axis and one across it, each centred on the point, so each arm is
	/// twice as long as its half-vector.
	/// </summary>
	[MethodImpl(MethodImplOptions.NoInlining)] void DrawCross(DrawingVisual visual, Pen pen, Point center, Vector across, Vector along) {
		using var context = visual.RenderOpen();
		context.DrawLine(pen, center - along, center + along);
		context.DrawLine(pen, center - across, center + across);
	}
	/// <summary>
	/// WPF walks the children through these two members, taking the count and each index from the
	/// collection.
	/// </summary>
	protected override int VisualChildrenCount { [MethodImpl(MethodImplOptions.NoInlining)] get => this.children.Count; }
	[MethodImpl(MethodImplOptions.NoInlining)] protected override Visual GetVisualChild(int index) => this.children[index];
	/// <summary>
	/// Shared by all instances and read only through its Value matrix, which rotates vectors by 90
	/// degrees.
	/// </summary>
	static readonly RotateTransform perpendicularRotation = new(90.0);
	readonly VisualCollection children;
	readonly DrawingVisual lineVisual;
	readonly DrawingVisual startCrossVisual;
	readonly DrawingVisual endCrossVisual;
}
