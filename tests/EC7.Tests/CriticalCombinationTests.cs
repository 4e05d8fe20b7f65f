using System.Collections.Generic;
using System.Reflection;
using System.Linq;
using EC7.Calculation;
using EC7.Models;
using Xunit;

namespace EC7.Tests
{
    public class CriticalCombinationTests
    {
        // A circular pad: overturning ranks the combinations over their base area Area_A (the
        // eccentricity's A); with no area the ranking was NaN, nothing matched and the uplift
        // entry after it was lost.
        [Fact]
        public void CircularPadKeepsOverturningAndUplift()
        {
            var geometry = new GeometryModel { eConnectionType = EConnectionType.Circular, R = 1, h = 0.6 };
            var element = new ElementModel { FoundationModel = geometry, DesignParamModel = new DesignParamModel { LargeEccentricity = new DesignLargeEccentricity { OverturningCheck = true } } };
            var pad = new WorkModel(element, new IssueModel(), new GeneralModel());
            var results = new List<UltimateLimitStateCriticalLC> { new UltimateLimitStateCriticalLC
            {
                CurrentLC = new Load { Name = "1" }, Load_eccentricity = new CircularLoadEccentricity { A = System.Math.PI },
                Slidingcheck = new List<SlidingCheck> { new SlidingCheck() }
            } };
            var critical = (IList<UltimateLimitStateCriticalLC>)typeof(Calc.CalcUltimaLimitStateModel).GetMethod("GetCriticalLCForEachULSCheckType", BindingFlags.NonPublic | BindingFlags.Static)
                .Invoke(null, new object[] { pad, results, ECriticalLoadCombinations.ULSCriticalLoadCombinations, EConnectionType.Circular, new List<SoilQult>() });
            Assert.Contains(critical, c => c.CriticalLoadCombinations == ECriticalLoadCombinations.ULSCriticalLCforOverturningcheck);
            Assert.Contains(critical, c => c.CriticalLoadCombinations == ECriticalLoadCombinations.ULSCriticalLCforUpliftcheck);
        }
    }
}
