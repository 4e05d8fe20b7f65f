/*
 * Holds three settable double values, each zero until a caller assigns it.
 */
namespace BraveRex.Controls.Dialogs.Model
{
	public class UFactors
	{
		public double YGdst { get; set; }
		public double YGstb { get; set; }
		public double YQdst { get; set; }
	}
}
