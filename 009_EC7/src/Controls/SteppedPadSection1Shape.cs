/*
 * Draws a stepped pad section from one geometry object that takes the outer and step rectangles as
 * they change and is returned as the shape's defining geometry.
 */
using System.Windows;
using System.Windows.Media;
using EC7.Media;

namespace EC7.Controls
{
	public class SteppedPadSection1Shape : SteppedPadSection1ShapeBase
	{
		private readonly SteppedFoundationSectionGeometry geometry = new SteppedFoundationSectionGeometry();
		#region SquarePadFoundationSection1Shape

		protected override void OnGeometryRectChanged(Rect oldValue, Rect newValue)
		{
			base.OnGeometryRectChanged(oldValue, newValue);
			geometry.Rect = newValue;
		}

		protected override void OnStepRectChanged(Rect oldValue, Rect newValue)
		{
			// The base handler is not called here, and step dimensions are refreshed only after
			// the geometry holds the new step rectangle.
			geometry.StepRect = newValue;
			UpdateStepDimensions();
		}

		protected override Geometry DefiningGeometry
		{
			get { return geometry; }
		}

		#endregion
	}
}
