using System.Collections.Generic;
using System.Linq;
using EC7.Calculation;
using EC7.Models;
using Xunit;

namespace EC7.Tests
{
    // The reinforcement steps after the face moments on a 2 x 2.5 x 0.6 m pad (V 1000 kN, Mx 50 kNm).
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
    }
}
