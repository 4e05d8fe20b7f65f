using System.Collections.Generic;
using System.Reflection;
using System.Linq;
using EC7.Calculation;
using EC7.Models;
using Xunit;

namespace EC7.Tests
{
    // Issue 24, second part. Reinforcement: the steps after the face moments on a 2 x 2.5 x 0.6 m
    // pad (V 1000 kN, Mx 50 kNm).
    // Under Mono the face-moment step stops at the materials (Selector holds a WPF field), so the
    // bending result is given as it leaves that step: edge pressures 200 (1 -/+ 6 e / L) with
    // e = 0.05 m, their gradient along L, the first column's distance LL from the edge and W = h.
    public class Issue24bReinforcementTests
    {
        [Fact]
        public void PadNegativeMomentsAreSampledUpToTheColumn()
        {
            var geometry = new GeometryModel { eConnectionType = EConnectionType.Rectangular, eColumnType = EColumnType.One, B = 2, L = 2.5, h = 0.6 };
            var pad = new WorkModel(new ElementModel { FoundationModel = geometry }, new IssueModel(), new GeneralModel());
            var lc = new Load { Name = "1", CollectionColumnLoads = new List<ColumnLoads> { new ColumnLoads { V = 1000, Mx = 50 }, new ColumnLoads() } };
            var uls = new UltimateLimitStateCriticalLC { CurrentLC = lc };
            var bending = new BendingMoments { W = 0.6, QLeft = 176, QRight = 224, GradientX = 48 / 2.5, LL = 1.25 };
            bending = Calc.CalcReinforcementModel.CalcUltimateNegativeMoment(pad, uls, false, bending);
            bending = Calc.CalcReinforcementModel.CalcMinimumReinforcment(pad, uls, false, bending);
            Assert.NotEmpty(bending.MyM);
            Assert.Equal(bending.MyM.Max(), bending.Myneg);
        }
    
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
