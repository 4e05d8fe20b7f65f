/*
 * Exposes a Scale dependency property, tells subclasses when it changes, and lets them multiply
 * unit values by it.
 */
using System.Windows;
using System.Windows.Controls;

namespace BraveRex.Controls.Primitives
{
	/// <summary>
	/// Provides a basic scaling mechanism for base shape parts. Scaling is done via direct multiplication. Default scale factor is 200.
    /// </summary>
	public abstract class ScalableShapePartProvider : ShapePartProvider
	{
		protected const double defaultScale = 200.0;

		protected readonly ShapePartContainer<LabelShapePart> labels;

		/// <summary>
		/// The coerce callback passes values through CoerceScale, or keeps the raw value for other
		/// owners; the change callback forwards old and new values to OnScaleChanged.
		/// </summary>
		public static readonly DependencyProperty ScaleProperty = DependencyProperty.Register(
			"Scale",
			typeof(double),
			typeof(ScalableShapePartProvider),
			new UIPropertyMetadata(
				defaultScale,
				(e, o) => (e as ScalableShapePartProvider)?.OnScaleChanged((double)o.OldValue, (double)o.NewValue),
				(e, o) => (e as ScalableShapePartProvider)?.CoerceScale((double)o) ?? o
			)
		);

		public double Scale 
		{
			get { return (double)GetValue(ScaleProperty); }
			set { SetValue(ScaleProperty, value); }
		}

		private double CoerceScale(double value)
		{
			return value;
		}

		/// <summary>
		/// With the default Scale, 0.5 becomes 100.
		/// </summary>
		protected double ScaleValue(double value)
		{
			return value * Scale;
		}

		/// <summary>
		/// Empty hook that subclasses override to react to a new Scale.
		/// </summary>
		protected virtual void OnScaleChanged(double oldValue, double newValue) { }
	}
}
