/*
 * Builds a WPF geometry outline from two dependency properties, Rect and Height. A change to
 * either property reaches a virtual handler, which calls GenerateGeometry with the new value and
 * the current value of the other property. GenerateGeometry writes one closed figure: straight top
 * and bottom edges, and left and right sides made of points from
 * GeometryCalculator.CalculateDiscontinuityLine using Height. Height passes through a coercion
 * hook before its change handler runs.
 */
using BraveRex.Media;
using System.Reflection;
using System.Runtime.CompilerServices;
using System.Windows;
using System.Windows.Media;

[assembly: AssemblyVersion("8.0.0.0")]

namespace EC7.Media
{
	public partial class StripGeometry : GeometryBaseImpl
	{
		public static readonly DependencyProperty RectProperty;
		public static readonly DependencyProperty HeightProperty;

		/// <summary>
		/// WPF calls this only when the Rect value actually differs, so setting the same Rect again
		/// does not rebuild the outline.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		private static void OnRectPropertyChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
		{
			StripGeometry stripGeometry = d as StripGeometry;
			if (stripGeometry != null)
			{
				stripGeometry.OnRectChanged((Rect)e.OldValue, (Rect)e.NewValue);
			}
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		protected virtual void OnRectChanged(Rect oldValue, Rect newValue)
		{
			GenerateGeometry(newValue, Height);
		}

		public Rect Rect
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return (Rect)GetValue(RectProperty);
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
				SetValue(RectProperty, value);
			}
		}

		/// <summary>
		/// Routes coercion through the virtual OnCoerceHeight, which returns the value unchanged
		/// here, so a subclass can limit Height before OnHeightChanged sees it.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		private static object CoerceHeightProperty(DependencyObject d, object value)
		{
			StripGeometry stripGeometry = d as StripGeometry;
			if (stripGeometry != null)
			{
				return stripGeometry.OnCoerceHeight((double)value);
			}
			return value;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private static void OnHeightPropertyChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
		{
			StripGeometry stripGeometry = d as StripGeometry;
			if (stripGeometry != null)
			{
				stripGeometry.OnHeightChanged((double)e.OldValue, (double)e.NewValue);
			}
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		protected virtual double OnCoerceHeight(double value)
		{
			return value;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		protected virtual void OnHeightChanged(double oldValue, double newValue)
		{
			GenerateGeometry(Rect, newValue);
		}

		public double Height
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return (double)GetValue(HeightProperty);
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
				SetValue(HeightProperty, value);
			}
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		protected override Freezable CreateInstanceCore()
		{
			return new StripGeometry();
		}

		/// <summary>
		/// For Rect(0,0,100,20) the figure starts at (0,0), runs to (100,0), follows the right line
		/// from (100,0) toward (100,20), goes to (0,20), then follows the left line toward (0,0).
		/// The closed flag adds the last segment back to the start.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		private void GenerateGeometry(Rect rect, double height)
		{
			Point[] rightLine = GeometryCalculator.CalculateDiscontinuityLine(rect.TopRight, rect.BottomRight, height);
			Point[] leftLine = GeometryCalculator.CalculateDiscontinuityLine(rect.BottomLeft, rect.TopLeft, height);
			using (StreamGeometryContext context = geometry.Open())
			{
				context.BeginFigure(rect.TopLeft, true, true);
				context.LineTo(rect.TopRight, true, true);
				context.PolyLineTo(rightLine, true, true);
				context.LineTo(rect.BottomLeft, true, true);
				context.PolyLineTo(leftLine, true, true);
			}
		}

		/// <summary>
		/// The constructor calls Init but draws nothing, so no outline exists until Rect or Height
		/// changes from its default.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public StripGeometry()
		{
			Init();
		}

		/// <summary>
		/// Rect defaults to an all-zero rect and Height to 10.0, and only Height also gets the
		/// coercion callback.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		static StripGeometry()
		{
			RectProperty = DependencyProperty.Register(nameof(Rect), typeof(Rect), typeof(StripGeometry), new UIPropertyMetadata(default(Rect), OnRectPropertyChanged));
			HeightProperty = DependencyProperty.Register(nameof(Height), typeof(double), typeof(StripGeometry), new UIPropertyMetadata(10.0, OnHeightPropertyChanged, CoerceHeightProperty));
		}
	}
}
