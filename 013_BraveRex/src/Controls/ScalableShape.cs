/*
 * Abstract shape base that keeps two WPF dependency properties, Scale and PixelScale, and caches
 * their product as TotalScale. Each property's static change callback forwards to an instance
 * method, which recomputes TotalScale from the new value and the other property's current value.
 * The TotalScale setter then calls the virtual OnTotalScaleChanged hook. Subclasses map lengths
 * through TotalScale with ScaleValue, and OriginalSize divides the geometry bounds back by it.
 */
using System.ComponentModel;
using System.Windows;

namespace BraveRex.Controls
{
	public abstract class ScalableShape : InputShape, IScalable
	{
		#region Static

		public static readonly DependencyProperty PixelScaleProperty = DependencyProperty.Register(nameof(PixelScale), typeof(double), typeof(ScalableShape),
			new UIPropertyMetadata(defaultScale, PixelScalePropertyChanged));

		private static void PixelScalePropertyChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
		{
			// If the object is not a ScalableShape, the change is ignored.
			if (d is ScalableShape shape)
				shape.OnPixelScaleChanged((double)e.OldValue, (double)e.NewValue);
		}

		public static readonly DependencyProperty ScaleProperty = DependencyProperty.Register(nameof(Scale), typeof(double), typeof(ScalableShape),
			new UIPropertyMetadata(defaultScale, ScalePropertyChanged, ScaleCoerceValue));

		private static void ScalePropertyChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
		{
			if (d is ScalableShape shape)
				shape.ScalePropertyChanged((double)e.OldValue, (double)e.NewValue);
		}

		private static object ScaleCoerceValue(DependencyObject d, object baseValue)
		{
			// The instance coercion returns its input unchanged, so any double is accepted,
			// including zero or negatives.
			return d is ScalableShape shape ? shape.ScaleCoerceValue((double)baseValue) : baseValue;
		}

		#endregion Static

		#region Initialization

		protected const double defaultScale = 1.7;

		#endregion Initialization

		#region Scale

		[Category("Appearance")]
		public double PixelScale
		{
			get
			{
				return (double)GetValue(PixelScaleProperty);
			}
			set
			{
				SetValue(PixelScaleProperty, value);
			}
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		protected virtual void OnPixelScaleChanged(double oldValue, double newValue)
		{
			TotalScale = Scale * newValue;
		}

		public double Scale
		{
			get
			{
				return (double)GetValue(ScaleProperty);
			}
			set
			{
				SetValue(ScaleProperty, value);
			}
		}

		/// <summary>
		/// Starts at 1.7 * 1.7 = 2.89. No change callback runs while both properties keep their
		/// defaults, so this starting value must already equal their product.
		/// </summary>
		private double scale = defaultScale * defaultScale;

		/// <summary>
		/// Starts at Scale * PixelScale with both at their defaults.
		/// </summary>
		protected double TotalScale
		{
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			get
			{
				return scale;
			}
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			set
			{
				double oldValue = scale;
				scale = value;
				// The hook fires on every set, even when the new value equals the old one.
				OnTotalScaleChanged(oldValue, scale);
			}
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		private void ScalePropertyChanged(double oldValue, double newValue)
		{
			TotalScale = newValue * PixelScale;
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		protected virtual void OnTotalScaleChanged(double oldValue, double newValue)
		{
		}

		private double ScaleCoerceValue(double value)
		{
			return value;
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		protected virtual double ScaleValue(double value)
		{
			return value * TotalScale;
		}


		/// <summary>The size of the shape's geometry with the total scale taken out.</summary>
		public Size OriginalSize
		{
			get
			{
				Rect bounds = DefiningGeometry.Bounds;
				// Empty bounds or a zero TotalScale give Size(0,0) instead of dividing by zero;
				// bounds 28.9 wide at 2.89 give width 10.
				return bounds.IsEmpty || TotalScale == 0.0 ? new Size() : new Size(bounds.Width / TotalScale, bounds.Height / TotalScale);
			}
		}

		#endregion Scale
	}
}
