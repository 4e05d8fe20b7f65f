/*
 * Minimum shear coefficient divides by gammaC, unlike the British formula.
 */
using System;

namespace EC7.NationalAnnex
{
	public class FrenchNationalAnnex : NationalAnnex
	{
		public override double ShearCoefficientNiMin(double k, double fck, double gammaC, double d_eff)
		{
			double a = Math.Pow(k, 1.5);
			double b = Math.Pow(fck, 0.5);
			// gammaC=1.5, k=2, fck=25: 0.0353·2.83·5 ≈ 0.50.
			return 0.053 / gammaC * a * b;
		}
	}
}
