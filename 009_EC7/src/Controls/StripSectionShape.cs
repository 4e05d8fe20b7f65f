/*
 * Redraws the dimension annotations of this strip section whenever its column rectangle changes.
 */
using System.Windows;

namespace EC7.Controls
{
	public class StripSectionShape : StripSectionShapeBase
	{
		#region StripFoundationShape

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

			public double b1 { get; set; }

			public double ey { get; set; }
		}
	}
}
