/*
 * Holds five settable double values; any left unassigned reads as zero.
 */
namespace BraveRex.Controls.Dialogs.Model
{
	public class MFactors
	{
		public double Yf { get; set; }
		public double Yc { get; set; }
		public double Ycu { get; set; }
		public double Yqu { get; set; }
		public double Yy { get; set; }
	}
}
