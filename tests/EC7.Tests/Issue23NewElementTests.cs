using EC2.Data;
using Xunit;

namespace EC7.Tests
{
    // A new element (issue 23): its reinforcement parameters (WPF-bound through their material
    // selector) make their cover data as below.
    public class Issue23NewElementTests
    {
        // Without the hidden-string table every annex prefix matches, so the cover is read by
        // exposure class alone: X0's 10 mm plus the 10 mm deviation.
        [Fact]
        public void NewReinforcementDataHasItsCover()
        {
            Assert.Equal(0.02, (double)new CalculationData().Cnom, 9);
        }
    }
}
