/*
 * Draws a text label along the segment from StartPoint to EndPoint by wrapping a TextBlock in a
 * Decorator that it rotates and arranges itself. The text and font properties are TextBlock
 * properties taken over with AddOwner and bound onto the wrapped TextBlock, so setting them on the
 * part restyles the label. A change to StartPoint, EndPoint, AreaHeight or ShiftDirection runs
 * Redraw with the current values of the other three. Redraw turns the decorator to the segment's
 * angle, measures the text and arranges it in a band of AreaHeight beside the segment. When the
 * text does not fit, the band is widened or moved according to ShiftDirection, and Shifted is
 * raised.
 */
using System;
using System.ComponentModel;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;
using System.Windows.Documents;
using System.Windows.Media;
using BraveRex.Extensions;

namespace BraveRex.Controls.Primitives
{
	/// <summary>
	/// A concrete, usable implementation for <see cref="ILabelShapePart"/>,
	/// derives from <see cref="DependencyObject"/>.
	/// </summary>
	public partial class LabelShapePart : DependencyObject, ILabelShapePart, ILabel
	{
		#region Private Fields

		/// <summary>
		/// Reference direction for Vector.AngleBetween in Redraw, so the label angle is measured
		/// from the positive x axis.
		/// </summary>
		protected static readonly Vector axisXVector;
		/// <summary>
		/// Applied in CalculateLocation to turn the segment direction by -90 degrees, which gives
		/// the offset to the side of the segment where the band lies.
		/// </summary>
		protected static RotateTransform rotate90;

		/// <summary>
		/// The decorator's render transform. Redraw changes only its Angle, so the transform object
		/// set in the constructor stays in place.
		/// </summary>
		private readonly RotateTransform rotateTransform;
		/// <summary>
		/// The element that actually renders the text. After construction its properties are driven
		/// by bindings to this part, not set directly.
		/// </summary>
		private readonly TextBlock textBlock;
		/// <summary>
		/// Host of the text block and the element that is rotated, measured and arranged. Its
		/// Height follows AreaHeight.
		/// </summary>
		private readonly Decorator visual;
		private string name;

		/// <summary>
		/// Backing delegate for the internal Shifted event, which the ILabel.Shifted implementation
		/// also forwards to.
		/// </summary>
		private System.EventHandler<LabelShiftedEventArgs> shifted;

		#endregion

		#region Public Field Initializers

		/// <summary/>
		public static readonly DependencyProperty TextProperty;

		/// <summary/>
		public static readonly DependencyProperty PaddingProperty;

		/// <summary/>
		public static readonly DependencyProperty BackgroundProperty;

		/// <summary/>
		public static readonly DependencyProperty ForegroundProperty;

		/// <summary/>
		public static readonly DependencyProperty BaseLineOffsetProperty;

		/// <summary/>
		public static readonly DependencyProperty FontFamilyProperty;

		/// <summary/>
		public static readonly DependencyProperty FontSizeProperty;

		/// <summary/>
		public static readonly DependencyProperty FontStretchProperty;

		/// <summary/>
		public static readonly DependencyProperty FontStyleProperty;

		/// <summary/>
		public static readonly DependencyProperty FontWeightProperty;

		/// <summary/>
		public static readonly DependencyProperty LineHeightProperty;

		/// <summary/>
		public static readonly DependencyProperty LineStackingStrategyProperty;

		/// <summary/>
		public static readonly DependencyProperty TextAlignmentProperty;

		/// <summary/>
		public static readonly DependencyProperty TextDecorationsProperty;

		/// <summary/>
		public static readonly DependencyProperty TextEffectsProperty;

		/// <summary/>
		public static readonly DependencyProperty TextTrimmingProperty;

		/// <summary/>
		public static readonly DependencyProperty TextWrappingProperty;

		/// <summary/>
		public static readonly DependencyProperty StartPointProperty;

		/// <summary/>
		public static readonly DependencyProperty EndPointProperty;

		/// <summary/>
		public static readonly DependencyProperty AreaHeightProperty;

		/// <summary/>
		public static readonly DependencyProperty ShiftDirectionProperty;

		/// <summary/>
		public static readonly DependencyProperty HorizontalAlignmentProperty;

		/// <summary/>
		public static readonly DependencyProperty VerticalAlignmentProperty;

		#endregion

		#region Constructors

		/// <summary/>
		static LabelShapePart()
		{
			// Height of the band beside the segment, used both as the decorator's Height and as
			// the perpendicular offset in CalculateLocation. Changing it redraws.
			AreaHeightProperty = DependencyProperty.Register(
				"AreaHeight", typeof(double), typeof(LabelShapePart),
				new UIPropertyMetadata(0d, OnAreaHeightChanged));

			// Taken over from FrameworkElement and bound onto the text block, so these two
			// alignments place the text inside the decorator rather than placing the decorator.
			HorizontalAlignmentProperty =
				FrameworkElement.HorizontalAlignmentProperty.AddOwner(typeof(LabelShapePart));

			VerticalAlignmentProperty =
				FrameworkElement.VerticalAlignmentProperty.AddOwner(typeof(LabelShapePart));

			// Chooses how an oversized label is widened or moved. With the default None, the band
			// grows equally at both ends.
			ShiftDirectionProperty =
				DependencyProperty.Register(
					"ShiftDirection",
					typeof(ShiftDirection),
					typeof(LabelShapePart),
					new PropertyMetadata(
						ShiftDirection.None,
						OnShiftDirectionChanged));

			StartPointProperty =
				DependencyProperty.Register(
					"StartPoint",
					typeof(Point),
					typeof(LabelShapePart),
					new UIPropertyMetadata(
						new Point(),
						OnStartPointChanged));

			EndPointProperty =
				DependencyProperty.Register(
					"EndPoint",
					typeof(Point),
					typeof(LabelShapePart),
					new UIPropertyMetadata(
						new Point(),
						OnEndPointChanged));

			// AddOwner returns the TextBlock's own property objects, so the part and the text
			// block share metadata and defaults for these properties.
			TextProperty = TextBlock.TextProperty.AddOwner(typeof(LabelShapePart));
			PaddingProperty = TextBlock.PaddingProperty.AddOwner(typeof(LabelShapePart));
			BackgroundProperty = TextBlock.BackgroundProperty.AddOwner(typeof(LabelShapePart));
			FontFamilyProperty = TextBlock.FontFamilyProperty.AddOwner(typeof(LabelShapePart));
			FontSizeProperty = TextBlock.FontSizeProperty.AddOwner(typeof(LabelShapePart));
			FontStretchProperty = TextBlock.FontStretchProperty.AddOwner(typeof(LabelShapePart));
			FontStyleProperty = TextBlock.FontStyleProperty.AddOwner(typeof(LabelShapePart));
			FontWeightProperty = TextBlock.FontWeightProperty.AddOwner(typeof(LabelShapePart));
			ForegroundProperty = TextBlock.ForegroundProperty.AddOwner(typeof(LabelShapePart));
			LineHeightProperty = TextBlock.LineHeightProperty.AddOwner(typeof(LabelShapePart));
			LineStackingStrategyProperty = TextBlock.LineStackingStrategyProperty.AddOwner(typeof(LabelShapePart));
			TextAlignmentProperty = TextBlock.TextAlignmentProperty.AddOwner(typeof(LabelShapePart));
			TextDecorationsProperty = TextBlock.TextDecorationsProperty.AddOwner(typeof(LabelShapePart));
			TextEffectsProperty = TextBlock.TextEffectsProperty.AddOwner(typeof(LabelShapePart));
			TextTrimmingProperty = TextBlock.TextTrimmingProperty.AddOwner(typeof(LabelShapePart));
			TextWrappingProperty = TextBlock.TextWrappingProperty.AddOwner(typeof(LabelShapePart));
			BaseLineOffsetProperty = TextBlock.BaselineOffsetProperty.AddOwner(typeof(LabelShapePart));

			// Fixed at class load and never reassigned below.
			axisXVector = new Vector(1, 0);
			rotate90 = new RotateTransform(-90);
		}

		/// <param name="name">
		/// The part's <see cref="Name"/>.
		/// Uses the given <paramref name="name"/> as Text as well.
		/// Don't use the returned <see cref="Visual"/> explicitly,
		/// as it is an internal <see cref="Decorator"/>,
		/// to show the label. Use <see cref="Text"/> and other provided methods.
		/// </param>
		public LabelShapePart(string name)
			: this(name, new TextBlock { Text = name })
		{
			// The binding set up in the other constructor replaces the TextBlock's initial Text
			// with the part's Text. This assignment is what makes the name appear as the label;
			// without it, the part's default Text would be shown.
			this.Text = name;
		}

		/// <param name="name">The part's <see cref="Name"/>.</param>
		/// <param name="textBlock">The <see cref="TextBlock"/> to display the label.</param>
		public LabelShapePart(string name, TextBlock textBlock)
		{
			// The decorator must exist before Initialize runs and before the bindings below
			// reference it.
			this.visual = new Decorator();
			Initialize(this);
			this.Name = name;
			this.textBlock = textBlock;

			// Each binding uses this part as its Source, so a value set on the part flows to the
			// text block. Properties not bound here keep the text block's own values.
			this.textBlock.SetBinding(TextProperty, new Binding("Text") { Source = this });
			this.textBlock.SetBinding(BackgroundProperty, new Binding("Background") { Source = this });
			this.textBlock.SetBinding(ForegroundProperty, new Binding("Foreground") { Source = this });
			// TextBlock.BaselineOffsetProperty is the same object as BaseLineOffsetProperty
			// because of AddOwner, so this binds the same way as the others.
			this.textBlock.SetBinding(TextBlock.BaselineOffsetProperty, new Binding("BaseLineOffset") { Source = this });
			this.textBlock.SetBinding(PaddingProperty, new Binding("Padding") { Source = this });
			this.textBlock.SetBinding(TextEffectsProperty, new Binding("TextEffects") { Source = this });
			this.textBlock.SetBinding(TextTrimmingProperty, new Binding("TextTrimming") { Source = this });
			this.textBlock.SetBinding(LineHeightProperty, new Binding("LineHeight") { Source = this });
			this.textBlock.SetBinding(LineStackingStrategyProperty, new Binding("LineStackingStrategy") { Source = this });
			this.textBlock.SetBinding(FontFamilyProperty, new Binding("FontFamily") { Source = this });
			this.textBlock.SetBinding(FontSizeProperty, new Binding("FontSize") { Source = this });
			this.textBlock.SetBinding(FontStretchProperty, new Binding("FontStretch") { Source = this });
			this.textBlock.SetBinding(FontStyleProperty, new Binding("FontStyle") { Source = this });
			this.textBlock.SetBinding(FontWeightProperty, new Binding("FontWeight") { Source = this });
			this.textBlock.SetBinding(TextAlignmentProperty, new Binding("TextAlignment") { Source = this });
			this.textBlock.SetBinding(TextDecorationsProperty, new Binding("TextDecorations") { Source = this });
			this.textBlock.SetBinding(TextWrappingProperty, new Binding("TextWrapping") { Source = this });
			this.textBlock.SetBinding(HorizontalAlignmentProperty, new Binding("HorizontalAlignment") { Source = this });
			this.textBlock.SetBinding(VerticalAlignmentProperty, new Binding("VerticalAlignment") { Source = this });
			// The decorator's layout height tracks AreaHeight, which also feeds the measurement
			// Redraw compares against the band.
			this.visual.SetBinding(FrameworkElement.HeightProperty, new Binding("AreaHeight") { Source = this });

			// Rotating about the centre keeps the label centred in the rectangle it is arranged
			// into, whatever the angle.
			this.visual.RenderTransformOrigin = new Point(0.5, 0.5);
			this.visual.Child = textBlock;
			this.rotateTransform = new RotateTransform();
			this.visual.RenderTransform = this.rotateTransform;
		}

		#endregion

		#region Private Helpers

		/// <summary>
		/// Internal so only this assembly can subscribe directly. Outside code reaches it through
		/// the explicit ILabel.Shifted implementation.
		/// </summary>
		internal event System.EventHandler<LabelShiftedEventArgs> Shifted
		{
			add
			{
				this.shifted += value;
			}
			remove
			{
				this.shifted -= value;
			}
		}

		private void RaiseShifted(Vector moveVector, bool reversed)
		{
			// Copying the delegate first means a handler removed between the null check and the
			// call cannot cause a null invocation.
			var handler = this.shifted;
			if (handler != null)
				handler(this, new LabelShiftedEventArgs(moveVector, reversed));
		}

		#endregion

		#region Implementation of IShapePart

		/// <summary/>
		public string Name
		{
			get { return this.name; }
			private set { this.name = value; }
		}

		/// <summary>
		/// Explicit interface implementation that forwards to the internal event, so both routes
		/// share the single backing delegate.
		/// </summary>
		event System.EventHandler<LabelShiftedEventArgs> ILabel.Shifted
		{
			add { this.Shifted += value; }
			remove { this.Shifted -= value; }
		}

		/// <summary/>
		public Visual Visual
		{
			// Exposed as Visual so callers can add it to a visual tree. Its position and angle are
			// managed entirely by Redraw.
			get { return this.visual; }
		}

		/// <summary/>
		public Rect Bounds { get; private set; }

		#endregion

		#region Implementation of ILabel

		/// <summary/>
		public InlineCollection Inlines
		{
			// Gives direct access to the wrapped text block's inlines. The Text binding can still
			// replace their content when Text changes.
			get { return this.textBlock.Inlines; }
		}

		/// <summary/>
		[LocalizabilityAttribute(LocalizationCategory.Text)]
		public string Text
		{
			get { return (string)GetValue(TextProperty); }
			set { SetValue(TextProperty, value); }
		}

		/// <summary/>
		public Thickness Padding
		{
			get { return (Thickness)GetValue(PaddingProperty); }
			set { SetValue(PaddingProperty, value); }
		}

		/// <summary/>
		public Brush Background
		{
			get { return (Brush)GetValue(BackgroundProperty); }
			set { SetValue(BackgroundProperty, value); }
		}

		/// <summary/>
		public Brush Foreground
		{
			get { return (Brush)GetValue(ForegroundProperty); }
			set { SetValue(ForegroundProperty, value); }
		}

		/// <summary/>
		public double BaseLineOffset
		{
			get { return (double)GetValue(BaseLineOffsetProperty); }
			set { SetValue(BaseLineOffsetProperty, value); }
		}

		/// <summary/>
		[LocalizabilityAttribute(LocalizationCategory.Font)]
		public FontFamily FontFamily
		{
			get { return (FontFamily)GetValue(FontFamilyProperty); }
			set { SetValue(FontFamilyProperty, value); }
		}

		/// <summary/>
		[TypeConverter(typeof(FontSizeConverter))]
		[LocalizabilityAttribute(LocalizationCategory.None)]
		public double FontSize
		{
			get { return (double)GetValue(FontSizeProperty); }
			set { SetValue(FontSizeProperty, value); }
		}

		/// <summary/>
		public FontStretch FontStretch
		{
			get { return (FontStretch)GetValue(FontStretchProperty); }
			set { SetValue(FontStretchProperty, value); }
		}

		/// <summary/>
		public FontStyle FontStyle
		{
			get { return (FontStyle)GetValue(FontStyleProperty); }
			set { SetValue(FontStyleProperty, value); }
		}

		/// <summary/>
		public FontWeight FontWeight
		{
			get { return (FontWeight)GetValue(FontWeightProperty); }
			set { SetValue(FontWeightProperty, value); }
		}

		/// <summary/>
		[TypeConverter(typeof(LengthConverter))]
		public double LineHeight
		{
			get { return (double)GetValue(LineHeightProperty); }
			set { SetValue(LineHeightProperty, value); }
		}

		/// <summary/>
		public LineStackingStrategy LineStackingStrategy
		{
			get { return (LineStackingStrategy)GetValue(LineStackingStrategyProperty); }
			set { SetValue(LineStackingStrategyProperty, value); }
		}

		/// <summary/>
		public TextAlignment TextAlignment
		{
			get { return (TextAlignment)GetValue(TextAlignmentProperty); }
			set { SetValue(TextAlignmentProperty, value); }
		}

		/// <summary/>
		public TextDecorationCollection TextDecorations
		{
			get { return (TextDecorationCollection)GetValue(TextDecorationsProperty); }
			set { SetValue(TextDecorationsProperty, value); }
		}

		/// <summary/>
		public TextEffectCollection TextEffects
		{
			get { return (TextEffectCollection)GetValue(TextEffectsProperty); }
			set { SetValue(TextEffectsProperty, value); }
		}

		/// <summary/>
		public TextTrimming TextTrimming
		{
			get { return (TextTrimming)GetValue(TextTrimmingProperty); }
			set { SetValue(TextTrimmingProperty, value); }
		}

		/// <summary/>
		public TextWrapping TextWrapping
		{
			get { return (TextWrapping)GetValue(TextWrappingProperty); }
			set { SetValue(TextWrappingProperty, value); }
		}

		#endregion

		#region Implementation of ILabelShapePart

		/// <summary>
		/// The static callbacks below only cast and forward. The protected virtual overloads let a
		/// subclass change what a point change does.
		/// </summary>
		private static void OnStartPointChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
		{
			var part = d as LabelShapePart;

			#region Preconditions

			if (part == null)
				return;

			#endregion

			part.OnStartPointChanged((Point)e.OldValue, (Point)e.NewValue);
		}

		/// <summary/>
		protected virtual void OnStartPointChanged(Point oldValue, Point newValue)
		{
			// The new value is passed explicitly, and the other three inputs are read from the
			// current properties.
			this.Redraw(newValue, this.EndPoint, this.ShiftDirection, this.AreaHeight);
		}

		/// <summary/>
		public Point StartPoint
		{
			get { return (Point)GetValue(StartPointProperty); }
			set { SetValue(StartPointProperty, value); }
		}

		private static void OnEndPointChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
		{
			var part = d as LabelShapePart;

			#region Preconditions

			if (part == null)
				return;

			#endregion

			part.OnEndPointChanged((Point)e.OldValue, (Point)e.NewValue);
		}

		/// <summary/>
		protected virtual void OnEndPointChanged(Point oldValue, Point newValue)
		{
			this.Redraw(this.StartPoint, newValue, this.ShiftDirection, this.AreaHeight);
		}

		/// <summary/>
		public Point EndPoint
		{
			get { return (Point)GetValue(EndPointProperty); }
			set { SetValue(EndPointProperty, value); }
		}

		/// <summary>
		/// Specifies in which direction the label should be shifted, when its visual does by accident overlap the target.
		/// </summary>
		public ShiftDirection ShiftDirection
		{
			get { return (ShiftDirection)GetValue(ShiftDirectionProperty); }
			set { SetValue(ShiftDirectionProperty, value); }
		}

		/// <summary/>
		public HorizontalAlignment HorizontalAlignment
		{
			get { return (HorizontalAlignment)GetValue(HorizontalAlignmentProperty); }
			set { this.SetValue(HorizontalAlignmentProperty, value); }
		}

		/// <summary/>
		public VerticalAlignment VerticalAlignment
		{
			get { return (VerticalAlignment)GetValue(VerticalAlignmentProperty); }
			set { this.SetValue(VerticalAlignmentProperty, value); }
		}

		#endregion

		#region Private Helpers

		private static void OnAreaHeightChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
		{
			var part = d as LabelShapePart;

			#region Preconditions

			if (part == null)
				return;

			#endregion

			part.OnAreaHeightChanged((double)e.OldValue, (double)e.NewValue);
		}

		/// <summary/>
		protected virtual void OnAreaHeightChanged(double oldValue, double newValue)
		{
			this.Redraw(this.StartPoint, this.EndPoint, this.ShiftDirection, newValue);
		}

		/// <summary/>
		public double AreaHeight
		{
			get { return (double)GetValue(AreaHeightProperty); }
			set { SetValue(AreaHeightProperty, value); }
		}

		private static void OnShiftDirectionChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
		{
			var part = d as LabelShapePart;

			#region Preconditions

			if (part == null)
				return;

			#endregion

			part.OnShiftDirectionChanged((ShiftDirection)e.OldValue, (ShiftDirection)e.NewValue);
		}

		/// <summary/>
		protected virtual void OnShiftDirectionChanged(ShiftDirection oldValue, ShiftDirection newValue)
		{
			this.Redraw(this.StartPoint, this.EndPoint, newValue, this.AreaHeight);
		}

		/// <summary>
		/// Re-lays out the label from scratch. A zero-length segment has no direction, so the label
		/// keeps its previous angle, arrangement and Bounds.
		/// </summary>
		private void Redraw(Point start, Point end, ShiftDirection shift, double areaHeight)
		{
			#region Preconditions

			if (start == end)
				return;

			#endregion

			// Computed before any swap, so it still points from the original start to the original
			// end. The overflow path uses it as the shift vector.
			var direction = end - start;
			var swap = false;

			// The segment angle in degrees in (-180, 180], rounded with Constants.RoundFactor
			// before the range tests below.
			var angle = Math.Round(Vector.AngleBetween(axisXVector, direction), Constants.RoundFactor);

			// Keeps text upright. Angles at or beyond the vertical are turned by 180 and the
			// endpoints swapped, leaving an angle in [-90, 90). For example, (0,0) to (-10,0)
			// gives 180 and becomes 0 with the ends swapped. (0,0) to (0,10) gives 90 and becomes
			// -90, so vertical labels always read bottom to top.
			if (angle >= 90 || angle < -90)
			{
				angle -= 180;

				var temp = start;
				start = end;
				end = temp;
				swap = true;
			}

			// RenderTransform does not affect layout, so the rectangle computed below stays
			// axis-aligned while the text is drawn rotated.
			this.rotateTransform.Angle = angle;

			var location = this.CalculateLocation(start, end, areaHeight);

			// Measuring with unlimited space yields the label's natural, unrotated size for the
			// fit test.
			this.visual.Measure(new Size(double.PositiveInfinity, double.PositiveInfinity));

			// A width or height larger than the band means the text would spill over, so the
			// shifting overload recomputes the rectangle.
			if (this.visual.DesiredSize.Width > location.Width || this.visual.DesiredSize.Height > location.Height)
				location = this.CalculateLocation(start, end, areaHeight, direction, swap, shift);

			// Arranging sets the decorator's final position directly, without a panel. Bounds
			// records the same rectangle.
			this.visual.Arrange(location);
			this.Bounds = location;
		}

		/// <summary>
		/// Gets the location of the <see cref="Visual"/>. Given in a (x,y) translate.
		/// </summary>
		protected virtual Rect CalculateLocation(Point start, Point end, double padding)
		{
			// Returns the axis-aligned box around the segment and its copy offset by padding to
			// one side. For (0,0) to (100,0) with padding 20, the offset is (0,-20) and the result
			// is x 0..100, y -20..0.
			var direction = (end - start).Normalise();
			// The -90 degree rotation maps (x, y) to (y, -x). A left-to-right segment therefore
			// gets an offset pointing to negative y.
			var rotatedPadding = rotate90.Transform(padding * direction).Round(Constants.RoundFactor);

			// The two rectangles each join one moved endpoint to the opposite original endpoint.
			// Their union covers all four corners of the band.
			var startRect = new Rect(start + rotatedPadding, end);
			var endRect = new Rect(end + rotatedPadding, start);

			// For a tilted segment the result is larger than the band itself, because it is the
			// band's axis-aligned bounding box.
			return Rect.Union(startRect, endRect);
		}

		/// <summary>
		/// Applies some calculations to prevent overlapping with the <see cref="ILabel.StartPoint"/>.
		/// </summary>
		protected virtual Rect CalculateLocation(Point start, Point end, double padding, Vector shiftDirection, bool swap, ShiftDirection shift)
		{
			// Uses the possibly swapped ends, while shiftDirection keeps the pre-swap direction
			// from Redraw, so the two can point opposite ways.
			var direction = end - start;
			var shiftVector = shiftDirection;

			var size = this.visual.DesiredSize;
			// Squared diagonal of the label's measured size. For 120 by 20 this is 14,400 + 400 =
			// 14,800, a length of about 121.66.
			var diff = new Vector(size.Width, this.visual.DesiredSize.Height).LengthSquared;

			// Only a segment shorter than the label's diagonal is changed. Both vectors are passed
			// to Lenghten with that diagonal length.
			if (diff > shiftVector.LengthSquared)
			{
				var len = Math.Sqrt(diff);
				direction = direction.Lenghten(len);
				shiftVector = shiftVector.Lenghten(len);
			}

			// With no shift, half the direction is added at each end, so the band grows
			// symmetrically about the segment. For (0,0) to (100,0), lengthened to about 121.66,
			// the new ends are about (-60.83,0) and (160.83,0).
			if (shift == ShiftDirection.None)
			{
				direction /= 2;
				end += direction;
				start -= direction;

				return this.CalculateLocation(start, end, padding);
			}

			switch (shift)
			{
				case ShiftDirection.TopLeft:
					break;
				case ShiftDirection.TopRight:
					break;
				case ShiftDirection.BottomRight:
					break;
				case ShiftDirection.BottomLeft:
					break;
				// Left and Bottom place a segment of the direction's length ending at the old
				// start. Top and Right place one starting at the old end.
				case ShiftDirection.Left:
					end = start;
					start -= direction;
					break;
				case ShiftDirection.Top:
					start = end;
					end += direction;
					break;
				case ShiftDirection.Bottom:
					end = start;
					start -= direction;
					break;
				case ShiftDirection.Right:
					start = end;
					end += direction;
					break;
				default:
					break;
			}

			// Raised only on this path, not for None, with the shift vector and whether Redraw
			// swapped the endpoints.
			this.RaiseShifted(shiftVector, swap);

			// The adjusted segment goes through the plain overload, so the band keeps the same
			// perpendicular offset rule.
			return this.CalculateLocation(start, end, padding);
		}

		#endregion
	}
}
