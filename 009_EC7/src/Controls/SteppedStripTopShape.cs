/*
 * Draws a strip top shape with an extra rectangular step outline that is rebuilt whenever B1, ey
 * or the strip geometry change. The B1 dependency property is scaled into data.B1.
 * CalculateStepRect combines it with data.L, data.B and data.ey. Assigning StepRect pushes the
 * rectangle into stepGeometry and moves the two left pin points, and the dimension drawer is then
 * re-laid out.
 */
using System.Windows;
using EC7.Media;
using BraveRex.Controls;
using BraveRex.Controls.Primitives;

namespace EC7.Controls
{
	public class SteppedStripTopShape : StripTopShapeBase
	{
		#region Protected Fields

		/// <summary>
		/// The constructor registers this geometry as the "Step" shape part, and only the StepRect
		/// setter changes its Rect.
		/// </summary>
		protected readonly WallGeometry stepGeometry = new WallGeometry();
		protected readonly Dimension B1Dimension = new Dimension();
		/// <summary>
		/// These pin points follow the left corners of the step rectangle and are refreshed each
		/// time StepRect is assigned.
		/// </summary>
		protected readonly PinPoint stepTopLeftPinPoint = new PinPoint();
		protected readonly PinPoint stepBottomLeftPinPoint = new PinPoint();

		protected Rect stepRect;

		#endregion

		/// <summary>The step outline is drawn with the strip.</summary>
		public SteppedStripTopShape() {
			AddShapePart(new System.Collections.Generic.KeyValuePair<string, System.Windows.Media.Geometry>("Step", stepGeometry), Pen, Fill, geometries);
		}

		#region B1 Dependency Property

		public static readonly DependencyProperty B1Property =
			DependencyProperty.Register(
				     nameof(B1), typeof(double), typeof(SteppedStripTopShape), new FrameworkPropertyMetadata(
					     defaultB1, OnB1PropertyChanged, CoerceB1));

		private static object CoerceB1(DependencyObject d, object baseValue) =>
			FoundationShape.CoerceDimension((double)baseValue);

		private static void OnB1PropertyChanged(DependencyObject d, DependencyPropertyChangedEventArgs e) =>
			(d as SteppedStripTopShape)?.OnB1PropertyChanged((double)e.NewValue);

		private void OnB1PropertyChanged(double newValue)
		{
			var scaledValue = this.ScaleValue(newValue);
			double oldValue = data.B1;
			// data.B1 is updated before OnB1Changed runs, so overrides that read data see the new
			// value.
			data.B1 = scaledValue;
			OnB1Changed(oldValue, scaledValue);
		}

		protected virtual void OnB1Changed(double oldValue, double newValue)
		{
			StepRect = CalculateStepRect(data.L, data.B, data.ey, newValue);
			dimensionDrawer.UpdateLayout(false);
		}

		public double B1
		{
			get => (double)GetValue(B1Property);
			set => SetValue(B1Property, value);
		}
		#endregion

		#region Oney Dependency Property

		protected override void OneyChanged(double oldValue, double newValue)
		{
			// The incoming offset is passed instead of data.ey, so the step position does not
			// depend on when data.ey is updated.
			StepRect = CalculateStepRect(data.L, data.B, newValue, data.B1);
			base.OneyChanged(oldValue, newValue);
		}

		#endregion

		#region b1 Dependency Property

		protected override void Onb1Changed(double oldValue, double newValue)
		{
			base.Onb1Changed(oldValue, newValue);
			dimensionDrawer.UpdateLayout(false);
		}

		#endregion

		#region StepRect Dependency Property

		protected Rect StepRect
		{
			get => stepRect;
			// The setter notifies even when the value is unchanged, so the geometry and pin points
			// are rewritten on every assignment.
			set
			{
				var oldValue = stepRect;
				stepRect = value;
				OnStepRectChanged(oldValue, value);
			}
		}

		protected void OnStepRectChanged(Rect oldValue, Rect newValue)
		{
			stepGeometry.Rect = newValue;
			UpdateStepDimensions();
		}

		protected void UpdateStepDimensions()
		{
			stepBottomLeftPinPoint.Point = StepRect.BottomLeft;
			stepTopLeftPinPoint.Point = StepRect.TopLeft;
		}

		#endregion

		/// <summary>
		/// The step spans the full length L, is centred across width B and is shifted by ey. For
		/// example, B=10, B1=4 and ey=1 give Rect(0, 2, L, 4). A negative L or B1 makes the Rect
		/// constructor throw.
		/// </summary>
		protected internal static Rect CalculateStepRect(double L, double B, double ey, double B1) =>
			new Rect(0, (B - B1) / 2 - ey, L, B1);

		protected override void OnGeometryRectChanged(Rect oldValue, Rect newValue)
		{
			base.OnGeometryRectChanged(oldValue, newValue);
			// The step is recomputed from the stored data values after the base geometry update.
			StepRect = CalculateStepRect(data.L, data.B, data.ey, data.B1);
			dimensionDrawer.UpdateLayout(false);
		}

		protected override void UpdateScaledData(double scale)
		{
			base.UpdateScaledData(scale);
			// B1 is read back from the dependency property and scaled again, so data.B1 follows
			// the new scale.
			data.B1 = this.ScaleValue(B1);
		}

		#region Dxf Properties

		/// <summary>
		/// Plain value holder for the dimensions L, B, B1, b1 and ey.
		/// </summary>
		protected internal struct Data
		{
			public double L { get; set; }

			public double B { get; set; }

			public double B1 { get; set; }

			public double b1 { get; set; }

			public double ey { get; set; }
		}

		#endregion
	}
}
