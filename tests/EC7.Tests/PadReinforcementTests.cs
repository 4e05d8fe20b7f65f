using System.Collections.Generic;
using EC7.Calculation;
using EC7.Models;
using EC7.Reports;
using EC7.ViewModels;
using Xunit;

namespace EC7.Tests
{
    // Reinforcement and punching of a 2.5 x 3.0 x 0.6 m PadOne (column 0.4 x 0.4 m) under
    // V 1000 kN, as the program runs them after its pressure and face-moment steps. Under Mono those
    // two stop at the concrete's material (its Selector holds a WPF field), so the steps here start
    // from what they give this pad (run with the material set by hand): the face pressure and
    // gradient, the column's distance LL = L / 2 and the section (d, fck, h, My).
    public class PadReinforcementTests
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

        // A strip 2.5 m wide under V 1000, Mx 200, at the edge pressures its pressure step gives
        // (624.9 and 219.5 kPa): its wall stands B/2 + ex1 = 1.25 m from the edge, the distance
        // up to which the negative moments are sampled every 0.1 m (the face step, then the
        // negative-moment step; the steel step between them reads the bars, which Mono cannot make).
        [Fact]
        public void StripNegativeMomentsAreSampledUpToTheWall()
        {
            var strip = new WorkModel(new ElementModel { FoundationModel = new GeometryModel { SelectionType = SelectionTypes.Strip, B = 2.5, L = 1, h = 0.6 } },
                new EC7.Data.IssueData().IssueModel, new GeneralModel());
            var uls = Combination(200);
            uls.Stresses_distribution = new StripStressesDistribution { qmax = 624.856, qmin = 219.544 };
            var bending = Calc.CalcReinforcementModel.GetBendingMoments_UniqueforStripe(strip, uls, new BendingMoments());
            Assert.Equal(13, Calc.CalcReinforcementModel.CalcUltimateNegativeMoment(strip, uls, false, bending).MyM.Count);
        }

        // Punching of the pad, which has no piles, on the bending step's section: d = 0.6 - 0.044 m
        // (20 mm cover, two layers of 16 mm bars), C25/30 with gamma_c 1.4 (fcd 17.86 MPa), My
        // 259.8 kNm. vEd = 1000 / (u1 d) with u1 = 4 pi d + 2 (0.4 + 0.6) = 8.99 m: 200.1 kPa,
        // within vRd,c's 354.1 kPa, itself within vRd,max = 0.4 x 0.6 (1 - 25/250) fcd = 3857 kPa.
        // The column's perimeters: u0 = 2 (0.4 + 0.4) = 1.6 m, u1 = 1.6 + 4 pi d = 8.59 m.
        [Fact]
        public void PunchingOfAPadWithoutPilesGivesItsVerdict()
        {
            var check = Calc.CalcReinforcementModel.GetPunchingShearCheck(Pad(), Combination(200), new BendingMoments { d = 0.556, fck = 25, yc = 1.4, fcd = 25 / 1.4, h = 0.6, My = 259.83 }, false);
            Assert.Equal(200.13, check.VEd, 2);
            Assert.InRange(check.VEd, 0, check.VRdc);
            Assert.Equal(3857.1, check.VRdcMax, 1);
            Assert.True(check.VRdcCondition);
            Assert.Equal(1.6, check.U0_byAx, 9);
            Assert.Equal(1.6 + 4 * System.Math.PI * 0.556, check.U1_byAX, 9);
        }

        // The critical combinations of the reinforcement, from each combination's bending and
        // punching results: the one of the largest Mx governs bending in x (all criteria), and
        // punching alone takes the largest vEd, then the smallest, not the list's first entries;
        // negative bending in x takes the smallest Mx (the third, once the first's Mx is 400);
        // bending in y alone takes the largest My (here equal to Mx), then the smallest.
        [Fact]
        public void CriticalCombinationsAreTheGoverningOnes()
        {
            ReinforcementCriticalLC Result(string name, double mx, double vEd) => new ReinforcementCriticalLC
            {
                CurrentLC = new Load { Name = name }, BendingMomentsValid = new BendingMoments { Mx = mx, My = mx }, PunchingShearValid = new PunchingShearCheck { VEd = vEd }
            };
            List<ReinforcementCriticalLC> Pick(ECriticalLoadCombinationsReinforcment criteria, double firstMx = 100) =>
                (List<ReinforcementCriticalLC>)typeof(Calc.CalcReinforcementModel).GetMethod("GetCriticalLoadCombinations", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Static)
                .Invoke(null, new object[] { Pad(), new List<ReinforcementCriticalLC> { Result("1", firstMx, 150), Result("2", 300, 100), Result("3", 200, 250) }, criteria, EConnectionType.Rectangular });
            Assert.Equal("2", Pick(ECriticalLoadCombinationsReinforcment.RFCriticalLoadCombinations)[0].CurrentLC.Name);
            var punching = Pick(ECriticalLoadCombinationsReinforcment.RFCriticalLCforPunchingShear);
            Assert.Equal(new[] { "3", "2" }, new[] { punching[0].CurrentLC.Name, punching[1].CurrentLC.Name });
            Assert.Equal("3", Pick(ECriticalLoadCombinationsReinforcment.RFCriticalLCfornegativeBendinginX, 400)[0].CurrentLC.Name);
            var bendingY = Pick(ECriticalLoadCombinationsReinforcment.RFCriticalLCforBendinginY);
            Assert.Equal(new[] { "2", "1" }, new[] { bendingY[0].CurrentLC.Name, bendingY[1].CurrentLC.Name });
        }

        // The whole path from a 2.5 x 3.0 x 0.6 m pad (column 0.4 x 0.4 m, base 1 m down on sand)
        // as the pages give it: its concrete and its bars (16 mm at 100 mm both ways) picked from
        // the project's C25/30 and B500B (the materials table's values), a design load V 1000 kN,
        // Mx 200 kNm. The self weight and the bending read the materials' Selector, whose WPF field
        // Mono cannot load; run under Mono with that field stubbed in a scratch copy: Asxreq 4.43
        // cm2/m (Asmin 7.42) against 20.1 provided, vEd 200.1 kPa within vRd,c 354.1 kPa.
        [LimitStateVerdictTests.NeedsWpfFact]
        public void PadWithAMomentPassesReinforcementAndPunching()
        {
            var work = CircularPadReinforcementTests.Work(SelectionTypes.PadOne, 1000, 200);

            var list = Calc.CalcReinforcementModel.CriticalLoadCombination(work);
            Assert.NotEmpty(list);
            Assert.All(list, lc => Assert.InRange(lc.BendingMomentsValid.Asxreq, 1, 20));
            SummaryTableGenerator.CriticalSummaryTable(work, out _, out _, out _, out _, out string reinforcement, out _, out string punching, out _, out _, out _, out _, out _, out _);
            Assert.Equal(BraveRex.Common.Properties.Resources.CalcSucceededRptMsg, reinforcement);
            Assert.Equal(BraveRex.Common.Properties.Resources.CalcSucceededRptMsg, punching);
        }
    }
}
