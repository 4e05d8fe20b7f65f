/*
 * Draws a rectangular strip seen from above, with a wall rectangle inside it, an axial line
 * through the wall's middle, a section marker, dimensions and pin points. The L and B properties
 * are coerced and scaled, then stored by member name into the dynamic data object through cached
 * runtime binder call sites. ArrangeOverride rebuilds GeometryRect around AxesCenter, and that
 * assignment drives the rest in order: pin points, then WallRect, then the wall geometry, the wall
 * pin points and the axial line. Changes to ey and b1 reach the same path by reassigning WallRect.
 */
using BraveRex.Controls;
using BraveRex.Controls.Primitives;
using EC7.Media;
using Microsoft.CSharp.RuntimeBinder;
using System;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Media;
using System.Runtime.CompilerServices;

namespace EC7.Controls {
	public abstract class StripTopShapeBase : FoundationTopShape {

		/// <summary>
		/// AffectsMeasure and AffectsRender start a new layout pass after each change. The coerce
		/// callback runs before the change callback, so ApplyL only ever sees a coerced value.
		/// </summary>
		public static readonly DependencyProperty LProperty = DependencyProperty.Register(
			"L",
			typeof(double),
			typeof(StripTopShapeBase),
			new FrameworkPropertyMetadata(
				defaultL,
				FrameworkPropertyMetadataOptions.AffectsMeasure | FrameworkPropertyMetadataOptions.AffectsRender,
				OnLPropertyChanged,
				OnLPropertyCoerceValue));

		public static readonly DependencyProperty BProperty = DependencyProperty.Register(
			"B",
			typeof(double),
			typeof(StripTopShapeBase),
			new FrameworkPropertyMetadata(
				defaultB,
				FrameworkPropertyMetadataOptions.AffectsMeasure | FrameworkPropertyMetadataOptions.AffectsRender,
				OnBPropertyChanged,
				OnBPropertyCoerceValue));

		/// <summary>
		/// Call sites are cached per member name and shared by every instance. Only the first use
		/// of a name builds a binder, and later uses reuse that site and its dispatch cache.
		/// </summary>
		private static readonly Dictionary<string, CallSite<Func<CallSite, object, object>>> dataGetters = new Dictionary<string, CallSite<Func<CallSite, object, object>>>();
		private static readonly Dictionary<string, CallSite<Func<CallSite, object, double, object>>> dataSetters = new Dictionary<string, CallSite<Func<CallSite, object, double, object>>>();

		/// <summary>
		/// The setter calls OnGeometryRectChanged on every assignment, even when the value is
		/// unchanged. Direct writes to the geometryRect field, as in OnLChanged and UpdateSize,
		/// skip that handler.
		/// </summary>
		protected Rect GeometryRect {
			[MethodImpl( MethodImplOptions.NoInlining )]
			get {
				return geometryRect;
			}
			[MethodImpl( MethodImplOptions.NoInlining )]
			set {
				Rect oldValue = geometryRect;
				geometryRect = value;
				OnGeometryRectChanged( oldValue, value );
			}
		}

		protected const string eyDimensionName = "ey";
		/// <summary>
		/// geometry is returned as DefiningGeometry. The constructor adds wallGeometry as a drawn
		/// part and adds the axial line and the section marker as decorations.
		/// </summary>
		protected readonly StripGeometry geometry = new StripGeometry();
		protected readonly WallGeometry wallGeometry = new WallGeometry();
		protected readonly LineGeometry axialLineGeometry = new LineGeometry();
		protected readonly SectionMarkerVisual sectionVisual = new SectionMarkerVisual();

		protected readonly Dimension BDimension = new Dimension();
		protected readonly Dimension half1BDimension = new Dimension();
		protected readonly Dimension half2BDimension = new Dimension();
		protected readonly Dimension b1Dimension = new Dimension();
		protected readonly Dimension BuDimension = new Dimension();
		protected readonly Dimension BbDimension = new Dimension();
		protected DirectDimension eyDimension = new DirectDimension();

		/// <summary>
		/// UpdatePinPoints and UpdateWallDimensions set these. Both write topLeftPinPoint and
		/// bottomLeftPinPoint, so whichever runs last wins.
		/// </summary>
		protected readonly PinPoint bottomRightPinPoint = new PinPoint();
		protected readonly PinPoint topRightPinPoint = new PinPoint();
		protected readonly PinPoint topLeftPinPoint = new PinPoint();
		protected readonly PinPoint bottomLeftPinPoint = new PinPoint();
		protected readonly PinPoint centerRightPinPoint = new PinPoint();
		protected readonly PinPoint centerPinPoint = new PinPoint();
		protected readonly PinPoint wallCenterPinPoint = new PinPoint();
		protected readonly PinPoint wallTopLeftPinPoint = new PinPoint();
		protected readonly PinPoint wallBottomLeftPinPoint = new PinPoint();
		protected readonly PinPoint wallCenterLeftPinPoint = new PinPoint();
		/// <summary>The wall and the axial line are drawn with the strip, its section marker among the decorations.</summary>
		protected StripTopShapeBase() {
			AddShapePart(new System.Collections.Generic.KeyValuePair<string, System.Windows.Media.Geometry>("Wall", wallGeometry), Pen, Fill, geometries);
			decorations.Add(new GeometryShapePart("AxialLine", axialLineGeometry) { Pen = AxialLinePen });
			decorations.Add(new VisualShapePart("Section", sectionVisual));
		}

		protected Rect WallRect {
			[MethodImpl( MethodImplOptions.NoInlining )]
			get {
				return wallRect;
			}
			[MethodImpl( MethodImplOptions.NoInlining )]
			set {
				Rect oldValue = wallRect;
				wallRect = value;
				OnWallRectChanged( oldValue, value );
			}
		}

		private Rect geometryRect;
		protected Rect wallRect;

		/// <summary>
		/// Every member name passed to GetDataValue and SetDataValue comes from this lookup by
		/// numeric id.
		/// </summary>
		private static string GetString(int id) => OCJMNCOPBLKPCMPFDOHJFJFPLCDKOMNBKDGK.BEEIBCCMONLOHDHGOJDAKHLPFIJHGBBNCIOG.FFOHOPFCEFIGBDCBAJLKKNMGIHLKBOFMLEFI( id );

		/// <summary>
		/// Reads the named member of data through a cached GetMember site. The result is dynamic,
		/// so when a caller assigns it to a double, the conversion happens at run time. A member
		/// that does not resolve raises RuntimeBinderException at the call.
		/// </summary>
		private dynamic GetDataValue(string name) {
			CallSite<Func<CallSite, object, object>> site;
			if ( !dataGetters.TryGetValue( name, out site ) ) {
				site = CallSite<Func<CallSite, object, object>>.Create( Binder.GetMember(
					CSharpBinderFlags.None,
					name,
					typeof(StripTopShapeBase),
					new[] { CSharpArgumentInfo.Create( CSharpArgumentInfoFlags.None, null ) } ) );
				dataGetters[name] = site;
			}
			return site.Target( site, data );
		}

		/// <summary>
		/// Marking the value argument UseCompileTimeType makes the binder treat it as a double.
		/// Whatever the setter returns is discarded.
		/// </summary>
		private void SetDataValue(string name, double value) {
			CallSite<Func<CallSite, object, double, object>> site;
			if ( !dataSetters.TryGetValue( name, out site ) ) {
				site = CallSite<Func<CallSite, object, double, object>>.Create( Binder.SetMember(
					CSharpBinderFlags.None,
					name,
					typeof(StripTopShapeBase),
					new[] {
						CSharpArgumentInfo.Create( CSharpArgumentInfoFlags.None, null ),
						CSharpArgumentInfo.Create( CSharpArgumentInfoFlags.UseCompileTimeType, null )
					} ) );
				dataSetters[name] = site;
			}
			site.Target( site, data, value );
		}

		[MethodImpl( MethodImplOptions.NoInlining )]
		private static object OnLPropertyCoerceValue(DependencyObject d, object value) => FoundationShape.CoerceDimension( (double)value );

		[MethodImpl( MethodImplOptions.NoInlining )]
		private static void OnLPropertyChanged(DependencyObject d, DependencyPropertyChangedEventArgs e) {
			StripTopShapeBase shape = d as StripTopShapeBase;
			if ( shape != null ) {
				shape.ApplyL( (double)e.NewValue );
			}
		}

		[MethodImpl( MethodImplOptions.NoInlining )]
		private void ApplyL(double newValue) {
			double scaledValue = ScaleValue( newValue );
			double oldValue = GetDataValue( GetString( 6660 ) );
			SetDataValue( GetString( 6666 ), scaledValue );
			OnLChanged( oldValue, scaledValue );
		}

		[MethodImpl( MethodImplOptions.NoInlining )]
		protected virtual void OnLChanged(double oldValue, double newValue) {
			wallRect.Width = newValue;
			geometryRect.Width = newValue;
			dimensionDrawer.UpdateLayout(false);
		}

		public double L {
			[MethodImpl( MethodImplOptions.NoInlining )]
			get {
				return (double)GetValue( LProperty );
			}
			[MethodImpl( MethodImplOptions.NoInlining )]
			set {
				SetValue( LProperty, value );
			}
		}

		[MethodImpl( MethodImplOptions.NoInlining )]
		private static object OnBPropertyCoerceValue(DependencyObject d, object value) => FoundationShape.CoerceDimension( (double)value );

		[MethodImpl( MethodImplOptions.NoInlining )]
		private static void OnBPropertyChanged(DependencyObject d, DependencyPropertyChangedEventArgs e) {
			StripTopShapeBase shape = d as StripTopShapeBase;
			if ( shape != null ) {
				shape.ApplyB( (double)e.NewValue );
			}
		}

		[MethodImpl( MethodImplOptions.NoInlining )]
		private void ApplyB(double newValue) {
			double scaledValue = ScaleValue( newValue );
			double oldValue = GetDataValue( GetString( 6672 ) );
			SetDataValue( GetString( 6678 ), scaledValue );
			OnBChanged( oldValue, scaledValue );
		}

		[MethodImpl( MethodImplOptions.NoInlining )]
		protected virtual void OnBChanged(double oldValue, double newValue) {
			geometryRect.Height = newValue;
			dimensionDrawer.UpdateLayout(false);
		}

		public double B {
			[MethodImpl( MethodImplOptions.NoInlining )]
			get {
				return (double)GetValue( BProperty );
			}
			[MethodImpl( MethodImplOptions.NoInlining )]
			set {
				SetValue( BProperty, value );
			}
		}

		[MethodImpl( MethodImplOptions.NoInlining )]
		protected override void OneyChanged(double oldValue, double newValue) {
			int newSign = Math.Sign( newValue );
			int oldSign = Math.Sign( oldValue );
			if ( newSign != 0 && oldSign == 0 ) {
				dimensions.FindByName( GetString( 6700 ) )?.Pen = DimensionPen;
				dimensionLabels.FindByName( GetString( 6708 ) )?.Foreground = Foreground;
			}
			else if ( newSign == 0 && oldSign != 0 ) {
				dimensions.FindByName( GetString( 6684 ) )?.Pen = null;
				dimensionLabels.FindByName( GetString( 6692 ) )?.Foreground = null;
			}
			if ( newSign != 0 && oldSign != newSign ) {
				LabelShapePart label = dimensionLabels.FindByName( GetString( 6716 ) );
				if ( newSign < 0 ) {
					label?.ShiftDirection = ShiftDirection.Left;
					eyDimension.IsMirrored = true;
				}
				else {
					label?.ShiftDirection = ShiftDirection.Right;
					eyDimension.IsMirrored = false;
				}
			}
			// Assigning through the property, rather than the field, fires OnWallRectChanged,
			// which updates the wall geometry, its pin points and the axial line.
			WallRect = CalculateWallRect( GetDataValue( GetString( 6762 ) ), GetDataValue( GetString( 6768 ) ), newValue, GetDataValue( GetString( 6774 ) ) );
			dimensionDrawer.UpdateLayout(false);
		}

		[MethodImpl( MethodImplOptions.NoInlining )]
		protected override void Onb1Changed(double oldValue, double newValue) {
			base.Onb1Changed( oldValue, newValue );
			WallRect = CalculateWallRect( GetDataValue( GetString( 6820 ) ), GetDataValue( GetString( 6826 ) ), GetDataValue( GetString( 6832 ) ), newValue );
			dimensionDrawer.UpdateLayout(false);
		}

		[MethodImpl( MethodImplOptions.NoInlining )]
		protected virtual void OnGeometryRectChanged(Rect oldValue, Rect newValue) {
			geometry.Rect = newValue;
			UpdatePinPoints();
			WallRect = CalculateWallRect( GetDataValue( GetString( 7026 ) ), GetDataValue( GetString( 7032 ) ), GetDataValue( GetString( 7038 ) ), GetDataValue( GetString( 7046 ) ) );
			sectionVisual.Center = AxesCenter;
			sectionVisual.Padding1 = sectionVisual.Padding2 = GetDataValue( GetString( 7054 ) ) / 2d + defaultSmallSectionPadding;
		}

		[MethodImpl( MethodImplOptions.NoInlining )]
		protected virtual void OnWallRectChanged(Rect oldValue, Rect newValue) {
			wallGeometry.Rect = newValue;
			UpdateWallDimensions();
			double axisY = newValue.Top + (newValue.Height / 2);
			axialLineGeometry.StartPoint = new Point( newValue.Left, axisY );
			axialLineGeometry.EndPoint = new Point( newValue.Right, axisY );
		}

		[MethodImpl( MethodImplOptions.NoInlining )]
		private void UpdatePinPoints() {
			Rect rect = GeometryRect;
			double centerX = rect.Width / 2;
			double centerY = rect.Height / 2;
			rect.Location = new Point();
			centerPinPoint.Point = new Point( centerX, centerY );
			bottomRightPinPoint.Point = rect.BottomRight;
			centerRightPinPoint.Point = new Point( rect.Right, centerY );
			topRightPinPoint.Point = rect.TopRight;
			topLeftPinPoint.Point = rect.TopLeft;
			bottomLeftPinPoint.Point = rect.BottomLeft;
		}

		[MethodImpl( MethodImplOptions.NoInlining )]
		protected void UpdateWallDimensions() {
			Rect rect = GeometryRect;
			wallCenterPinPoint.Point = WallRect.GetCenter() + new Vector( 35, 0 );
			wallBottomLeftPinPoint.Point = WallRect.BottomLeft;
			wallTopLeftPinPoint.Point = WallRect.TopLeft;
			wallCenterLeftPinPoint.Point = WallRect.GetCenter() - new Vector( WallRect.TopRight.X / 2, 0 );
			topLeftPinPoint.Point = rect.TopLeft;
			bottomLeftPinPoint.Point = rect.BottomLeft;
		}

		[MethodImpl( MethodImplOptions.NoInlining )]
		protected internal static Rect CalculateGeometryRect(Point center, double L, double B) => new Rect( x: center.X - (L / 2), y: center.Y - (B / 2), width: L, height: B );

		[MethodImpl( MethodImplOptions.NoInlining )]
		protected internal static Rect CalculateWallRect(double L, double B, double ey, double b1) => new Rect( x: 0, y: ( (B - b1) / 2) - ey, width: L, height: b1 );

		[MethodImpl( MethodImplOptions.NoInlining )]
		protected override Size ArrangeOverride(Size finalSize) {
			Size size = base.ArrangeOverride( finalSize );
			double width = GetDataValue( GetString( 7060 ) );
			double height = GetDataValue( GetString( 7066 ) );
			AxesCenter = new Point( width / 2, height / 2 );
			GeometryRect = CalculateGeometryRect( AxesCenter + ZeroOffset, width, height );
			dimensionDrawer.UpdateLayout(false);
			return size;
		}

		protected override Geometry DefiningGeometry { [MethodImpl( MethodImplOptions.NoInlining )] get => (Geometry)geometry; }

		[MethodImpl( MethodImplOptions.NoInlining )]
		protected override Size MeasureOverride(Size availableSize) {
			Size size = geometryRect.Size;
			double strokeThickness = StrokeThickness;
			size.Width += strokeThickness;
			size.Height += strokeThickness;
			return size;
		}

		[MethodImpl( MethodImplOptions.NoInlining )]
		protected override void UpdateScaledData(double scale) {
			base.UpdateScaledData( scale );
			SetDataValue( GetString( 7072 ), ScaleValue( L ) );
			SetDataValue( GetString( 7078 ), ScaleValue( B ) );
		}

		[MethodImpl( MethodImplOptions.NoInlining )]
		protected override void UpdateSize() {
			geometryRect.Height = GetDataValue( GetString( 7084 ) );
			geometryRect.Width = GetDataValue( GetString( 7090 ) );
			InvalidateArrange();
		}
	}
}
