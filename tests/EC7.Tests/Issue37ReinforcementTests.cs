using System.Collections.Generic;
using EC7.Calculation;
using EC7.Models;
using EC7.ViewModels;
using Xunit;

namespace EC7.Tests
{
    // Issue 37. Reinforcement and punching of a 2.5 x 3.0 x 0.6 m PadOne (column 0.4 x 0.4 m) under
    // V 1000 kN, as the program runs them after its pressure and face-moment steps. Under Mono those
    // two stop at the concrete's material (its Selector holds a WPF field), so the steps here start
    // from what they give this pad (run with the material set by hand): the face pressure and
    // gradient, the column's distance LL = L / 2 and the section (d, fck, h, My).
    public class Issue37ReinforcementTests
    {
        static WorkModel Pad() => new WorkModel(new ElementModel
        {
            FoundationModel = new GeometryModel { SelectionType = SelectionTypes.PadOne, B = 2.5, L = 3.0, h = 0.6, l1 = 0.4, b1 = 0.4 }
        }, new EC7.Data.IssueData().IssueModel, new GeneralModel());

        // The loads page gives every load its two column entries.
        static UltimateLimitStateCriticalLC Combination(double mx) => new UltimateLimitStateCriticalLC
        {
            CurrentLC = new Load { Name = "1", CollectionColumnLoads = new List<ColumnLoads> { new ColumnLoads { V = 1000, Mx = mx }, new ColumnLoads() } }
        };

        // Mx 200 keeps the resultant inside the kern, where the pressure step makes the pressure
        // uniform (170.8 kPa): no gradient, no root. Mx 700 puts it outside: the left edge lifts
        // (0 kPa, gradient 123.4 kPa/m) and the discriminant is negative. Either way the negative
        // moments are sampled from the edge to the column, every 0.1 m.
        [Theory]
        [InlineData(200, 170.828, 0)]
        [InlineData(700, 0, 123.376)]
        public void NegativeMomentsAreSampledInAndOutOfTheKern(double mx, double qLeft, double gradient)
        {
            var pad = Pad();
            var uls = Combination(mx);
            var bending = Calc.CalcReinforcementModel.CalcUltimateNegativeMoment(pad, uls, false, new BendingMoments { QLeft = qLeft, GradientX = gradient, LL = 1.5 });
            bending = Calc.CalcReinforcementModel.CalcMinimumReinforcment(pad, uls, false, bending);
            Assert.Equal(15, bending.MyM.Count);
            Assert.InRange(bending.Myneg, -1e6, 1e6);
        }

        // Punching of the pad, which has no piles, on the bending step's section: d = 0.6 - 0.044 m
        // (20 mm cover, two layers of 16 mm bars), C25/30 with gamma_c 1.4, My 259.8 kNm.
        // vEd = 1000 / (u1 d) with u1 = 4 pi d + 2 (0.4 + 0.6) = 8.99 m: 200.1 kPa, within
        // vRd,c's 354.1 kPa.
        [Fact]
        public void PunchingOfAPadWithoutPilesGivesItsVerdict()
        {
            var check = Calc.CalcReinforcementModel.GetPunchingShearCheck(Pad(), Combination(200), new BendingMoments { d = 0.556, fck = 25, yc = 1.4, h = 0.6, My = 259.83 }, false);
            Assert.Equal(200.13, check.VEd, 2);
            Assert.InRange(check.VEd, 0, check.VRdc);
        }
    }
}
