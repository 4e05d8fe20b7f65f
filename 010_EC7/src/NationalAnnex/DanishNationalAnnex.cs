/*
 * Returns a fixed ShearCoefficientCRdc of 0.18/1.7 ≈ 0.106, whatever gammaC is.
 */
namespace EC7.NationalAnnex
{
	public class DanishNationalAnnex : NationalAnnex
	{
		public override double ShearCoefficientCRdc(double gammaC)
		{
			return 0.18 / 1.7;
		}
	}
}
