using System.Windows;

namespace EC7.Controls
{
	/// <summary>
	/// Represents the circular column and pad symbols on the top of a pad (e.g. <see cref="LogicViewer"/>,
	/// <see cref="ObjectViewer"/>, and <see cref="FlattenedTopViewer"/>).
	/// </summary>
	public partial class CircularPadTopShape : PadTopShape
	{
		/// <summary>
		/// Names under which the dimensions are identified.
		/// </summary>
		private const string exyDimensionName = "exy";
		protected const string ex1DimensionName = "ex1";
		protected const string eyDimensionName = "ey";
		protected const string b1DimensionName = "b1";
		protected const string r1DimensionName = "r1";
		#region Fields and Properties
		#region Private

		/// <summary>
		/// These geometries are created once per instance and are readonly, so their properties are
		/// changed in place rather than the objects replaced.
		/// </summary>
		private readonly System.Windows.Media.EllipseGeometry outerCircleGeometry = new System.Windows.Media.EllipseGeometry();
		private readonly System.Windows.Media.EllipseGeometry innerCircleGeometry = new System.Windows.Media.EllipseGeometry();
		private readonly System.Windows.Media.RectangleGeometry rectangleGeometry = new System.Windows.Media.RectangleGeometry();
		private readonly BraveRex.Media.CrossGeometry crossGeometry = new BraveRex.Media.CrossGeometry();
		private readonly EC7.Media.SectionMarkerVisual sectionMarkerVisual = new EC7.Media.SectionMarkerVisual();
		private BraveRex.Controls.Primitives.Dimension dimension1;
		private BraveRex.Controls.Primitives.Dimension dimension2;
		private BraveRex.Controls.Primitives.Dimension dimension3;
		private BraveRex.Controls.Primitives.Dimension dimension4;
		private BraveRex.Controls.Primitives.Dimension dimension5;
		private BraveRex.Controls.Primitives.Dimension dimension6;
		private BraveRex.Controls.Primitives.Dimension dimension7;
		private readonly BraveRex.Controls.Primitives.PinPoint pinPoint1 = new BraveRex.Controls.Primitives.PinPoint();
		private readonly BraveRex.Controls.Primitives.PinPoint pinPoint2 = new BraveRex.Controls.Primitives.PinPoint();
		private readonly BraveRex.Controls.Primitives.PinPoint pinPoint3 = new BraveRex.Controls.Primitives.PinPoint();
		private readonly BraveRex.Controls.Primitives.PinPoint pinPoint4 = new BraveRex.Controls.Primitives.PinPoint();
		private readonly BraveRex.Controls.Primitives.PinPoint pinPoint5 = new BraveRex.Controls.Primitives.PinPoint();
		private readonly BraveRex.Controls.Primitives.PinPoint pinPoint6 = new BraveRex.Controls.Primitives.PinPoint();
		private readonly BraveRex.Controls.Primitives.PinPoint pinPoint7 = new BraveRex.Controls.Primitives.PinPoint();
		private readonly BraveRex.Controls.Primitives.PinPoint pinPoint8 = new BraveRex.Controls.Primitives.PinPoint();
		private readonly BraveRex.Controls.Primitives.PinPoint pinPoint9 = new BraveRex.Controls.Primitives.PinPoint();
		#endregion
		#region Protected

		protected Rect columnRect;
		protected System.Windows.Media.EllipseGeometry columnCirc;

		protected System.Windows.Rect ColumnRect
		{
			get { return this.columnRect; }
			set
			{
				// The previous rectangle is captured before assignment so OnColumnRectChanged
				// receives both the old and new values; the callback runs on every set, even when
				// the value is unchanged.
				Rect oldValue = this.columnRect;
				this.columnRect = value;
				this.OnColumnRectChanged(oldValue, value);
			}
		}

		protected System.Windows.Media.EllipseGeometry ColumnCirc
		{
			get { return this.columnCirc; }
			set
			{
				// As with ColumnRect, the old geometry is passed along and the callback runs on
				// every set, including when the same instance or null is assigned.
				System.Windows.Media.EllipseGeometry oldValue = this.columnCirc;
				this.columnCirc = value;
				this.OnColumnCircChanged(oldValue, value);
			}
		}
		#endregion
		#endregion
		#region Methods
		#region Protected

		/// <summary>
		/// Coerces the value of the <see cref="R"/> property of then <see cref="CircularPadTopShape"/>
		/// instance.
		/// </summary>
		/// <param name="o">The <see cref="CircularPadTopShape"/> instance on which to coerce the value.</param>
		/// <param name="value">The value to coerce.</param>
		/// <returns>The coerced <see cref="double"/> value.</returns>
		public static object OnCoerceR(System.Windows.DependencyObject o, object value)
		{
			// The boxed argument is unboxed as a double, so a value of any other boxed type throws
			// an InvalidCastException before coercion runs.
			return CoerceDimension((double)value);
		}

		/// <summary>
		/// Called when the value of the <see cref="CircularPadTopShape.R"/> property of the
		/// <see cref="CircularPadTopShape"/> instance changes.
		/// </summary>
		/// <param name="o">The <see cref="CircularPadTopShape"/> instance on which the value of the
		/// <see cref="CircularPadTopShape.R"/> property changed.</param>
		/// <param name="e">Event arguments that describe the change.</param>
		public static void OnRChanged(System.Windows.DependencyObject o,
			System.Windows.DependencyPropertyChangedEventArgs e)
		{
			CircularPadTopShape cpts = o as CircularPadTopShape;
			// Instances of other classes sharing the property through the owner registration are
			// ignored, so only a CircularPadTopShape forwards the change.
			if (cpts != null) cpts.OnRChanged((double)e.NewValue);
		}

		/// <summary>
		/// Called when the value of the <see cref="CircularPadTopShape.R"/> property changes.
		/// </summary>
		/// <param name="newValue">The new value of the <see cref="CircularPadTopShape.R"/> property.</param>
		public void OnRChanged(double newValue)
		{
			// Like PadTopShape's dimensions: the data keeps the scaled radius and the handler gets
			// the old and new scaled values.
			double value = ScaleValue(newValue);
			double oldValue = data.R;
			data.R = value;
			this.OnRChanged(oldValue, value);
		}
		#endregion
		#endregion
	}
}
