using EC7.NationalAnnex;
using Xunit;

namespace EC7.Tests
{
    public class NationalAnnexTests
    {
        // Punching shear (EN 1992-1-1 6.4.4) rests on these annex coefficients: the recommended
        // values, the size factor k capped at 2, and the French annex's own v_min.
        [Fact]
        public void PunchingShearCoefficientsFollowTheAnnex()
        {
            NationalAnnex.NationalAnnex cen = new CENannex();
            Assert.Equal(0.12, cen.ShearCoefficientCRdc(1.5), 6);
            Assert.Equal(1 + System.Math.Sqrt(200.0 / 500.0), cen.ShearCoefficientK(0.5), 6);
            Assert.Equal(2.0, cen.ShearCoefficientK(0.1), 6);
            double k = 2, fck = 25;
            Assert.Equal(0.035 * System.Math.Pow(k, 1.5) * 5, cen.ShearCoefficientNiMin(k, fck, 1.5, 0.5), 6);

            NationalAnnex.NationalAnnex fr = new FrenchNationalAnnex();
            Assert.Equal(0.053 / 1.5 * System.Math.Pow(k, 1.5) * 5, fr.ShearCoefficientNiMin(k, fck, 1.5, 0.5), 6);
            Assert.Equal(cen.ShearCoefficientCRdc(1.5), fr.ShearCoefficientCRdc(1.5), 6);
        }
    }
}
