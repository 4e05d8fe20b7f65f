/*
 * Holds a figure's dimension segments in one settable property.
 */
namespace BraveRex.Controls.Primitives
{
	public class DimensionFigure
	{
		public DimensionSegmentCollection Segments { get; set; }
	}
}
