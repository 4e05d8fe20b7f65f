/*
 * Holds four settable double values, each zero until assigned.
 */
namespace BraveRex.Controls.Dialogs.Model
{
	public class AFactors
	{
		public double YGneg { get; set; }
		public double YGpos { get; set; }
		public double YQneg { get; set; }
		public double YQpos { get; set; }
	}
}
