using EC7.Calculation;
using Xunit;

namespace EC7.Tests
{
    public class BendingTableTests
    {
        // SimpleBending reads the neutral-axis depth ξ back from μcs through the parabola of
        // Figure 6.2.c; the root taken must be the one on the rising branch.
        [Fact]
        public void NeutralAxisDepthComesBackFromCapacityCoefficient()
        {
            double mcs = TableDataInterpolation.CapacityCoeffFromTable62c(0.3);
            Assert.Equal(17.0 / 21.0 * 0.3 - 33.0 / 98.0 * 0.09, mcs, 9);
            Assert.Equal(0.3, TableDataInterpolation.KsiFromTable62cFromCapacityCoeff(mcs), 9);
        }
    }
}
