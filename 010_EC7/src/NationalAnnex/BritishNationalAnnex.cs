/*
 * Supplies a minimum shear coefficient that depends only on k and fck.
 */
using System;

namespace EC7.NationalAnnex
{
	public class BritishNationalAnnex : NationalAnnex
	{
		public override double ShearCoefficientNiMin(double k, double fck, double gammaC, double d_eff)
		{
			// k=2, fck=25 gives 0.035·2.83·5 ≈ 0.49.
			return 0.035 * Math.Pow(k, 1.5) * Math.Pow(fck, 0.5);
		}
	}
}
