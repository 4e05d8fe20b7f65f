/*
 * Bundles one instance of each of the four factor sets in one object.
 */
namespace BraveRex.Controls.Dialogs.Model
{
	public class Factors
	{
		public AFactors AFactors { get; set; }
		public MFactors MFactors { get; set; }
		public RFactors RFactors { get; set; }
		public UFactors UFactors { get; set; }

		/// <summary>
		/// Creating every set here means none is null unless a caller reassigns it.
		/// </summary>
		public Factors()
		{
			AFactors = new AFactors();
			MFactors = new MFactors();
			RFactors = new RFactors();
			UFactors = new UFactors();
		}
	}
}
