/*
 * Holds two settable double values, both zero until a caller assigns them.
 */
namespace BraveRex.Controls.Dialogs.Model
{
	public class RFactors
	{
		public double YRv { get; set; }
		public double YRh { get; set; }
	}
}
