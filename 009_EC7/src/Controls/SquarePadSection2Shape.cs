/*
 * Redraws the dimension annotations of this second square pad section whenever its column
 * rectangle changes.
 */
using System.Windows;

namespace EC7.Controls
{
	public class SquarePadSection2Shape : SquarePadSection2ShapeBase
	{
		#region SquarePadFoundationSection2Shape

		protected override void OnColumnRectChanged(Rect oldValue, Rect newValue)
		{
			base.OnColumnRectChanged(oldValue, newValue);
			// Runs after the base handler, so the layout update follows the base's handling of the
			// new rectangle.
			dimensionDrawer.UpdateLayout(false);
		}

		#endregion

		protected internal struct Data
		{
			public double h { get; set; }

			public double B { get; set; }

			public double b2 { get; set; }

			public double ey { get; set; }
		}
	}
}
