using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using EC7.Calculation;
using EC7.Data;
using EC7.Models;
using EC7.Reports;
using EC7.ViewModels;
using Xunit;
using RptMsg = BraveRex.Common.Properties.Resources;

namespace EC7.Tests
{
    // The limit-state verdicts of a 2.5 x 3.0 x 0.6 m pad (a strip 2.5 m wide), base 1.0 m
    // down, on sand (phi 32 deg, 18 kN/m3, Eoed 50 MPa) with the template's DA1 sets, made as the
    // geometry, soil and loads pages make them. The pressures, layered substrata, sliding and
    // overturning take the self weight, which reads the concrete's Selector (a WPF field Mono cannot
    // load): those tests run where WPF loads; under Mono only the eccentricity runs.
    public class LimitStateVerdictTests
    {
        public sealed class NeedsWpfFact : FactAttribute
        {
            public NeedsWpfFact() { if (Type.GetType("Mono.Runtime") != null) Skip = "the self weight reads the concrete's Selector, whose WPF field Mono cannot load"; }
        }

        // A layer as the soil page makes it from its row: levels (negative down), SI units.
        static SoilLayer Layer(double top, double bottom, double phiDeg, double gamma) => new SoilLayer
        {
            Z = bottom, H = top - bottom, ZUpLevel = top, fi_deg = phiDeg, fi = phiDeg * Math.PI / 180, ficvk = phiDeg * Math.PI / 180,
            Y_d = gamma * 1e3, Y_s = gamma * 1e3, Moi = 50e6
        };

        internal static SoilLayer[] Sand => new[] { Layer(0, -20, 32, 18) };

        // A design load as the loads page makes it (columns a and b), ticked for use.
        internal static Load Lc(double va, double hx, double hy, double mx, double vb = 0, double mxb = 0) => new Load
        {
            Name = "1", LimiteState = ELimiteStateNature.ULS, IsUse = true, CollectionColumnLoads = new List<ColumnLoads> { new ColumnLoads(), new ColumnLoads() },
            TypeCollectionColumnLoads = vb != 0, VA = va, HxA = hx, HyA = hy, MxA = mx, VB = vb, MxB = mxb
        };

        static WorkModel Pad(SelectionTypes type, SoilLayer[] layers, Load load)
        {
            var element = new ElementModel();
            element.FoundationModel.SelectionType = type;
            element.FoundationModel.B = 2.5;
            element.FoundationModel.L = type == SelectionTypes.Strip ? 1 : 3;
            element.FoundationModel.h = 0.6;
            element.SoilModel.FormationLevel_z = -1;
            element.SoilModel.CollectionSoilLayer = new ObservableCollection<SoilLayer>(layers);
            element.DesignParamModel.SlidingResistance = new DesignSlidingResistance();
            element.DesignParamModel.LargeEccentricity = new DesignLargeEccentricity();
            var issue = new IssueData().IssueModel;
            issue.LoadsModel.DesignCasesLoads = true;
            issue.LoadsModel.DesignLoads.UserLoadsCombination = new ObservableCollection<Load> { load };
            var work = new WorkModel(element, issue, new GeneralModel { DesignSettingModel = NewProjectTests.TemplateDesignSettings() });
            issue.LoadsModel.DesignLoads.LoadsCombination = Calc.CalcLoadsModel.CalcCombination(work, true);
            return work;
        }

        // As a new element has it: the first of the project's concretes.
        internal static WorkModel Run(SelectionTypes type, SoilLayer[] layers, Load load)
        {
            var work = Pad(type, layers, load);
            work.FoundationModel.ConcreteMaterial = new BraveRex.Data.MaterialSelector { Index = 0 };
            return work;
        }

        internal static UltimateLimitStateCriticalLC Uls(WorkModel work, ECriticalLoadCombinations check) =>
            Calc.CalcUltimaLimitStateModel.CriticalLoadCombination(work).Single(c => c.CriticalLoadCombinations == check);

        // Columns at -0.6 and +0.6 m, 400 kN and Mx 100 each, Hx 20 at the lever h = 0.6 m, give the
        // single column's e = (200 + 20 x 0.6) / 800 = 0.265 m.
        [Fact]
        public void TwoColumnsPlacedSymmetricallyHaveTheSingleColumnEccentricity()
        {
            var one = Pad(SelectionTypes.PadOne, Sand, Lc(800, 20, 0, 200));
            var two = Pad(SelectionTypes.PadTwo, Sand, Lc(400, 20, 0, 100, 400, 100));
            two.GeometryModel.ex1 = -0.6;
            two.GeometryModel.ex2 = 0.6;
            foreach (var pad in new[] { one, two })
                Assert.Equal(0.265, Calc.CalcUltimaLimitStateModel.GetLoadEccentricity(pad.FoundationModel, pad, pad.LoadsModel.DesignLoads.LoadsCombination[0]).eTx, 9);
        }

        // Slices of B/2 = 1.25 m below the base (the first of no thickness), each half its thickness
        // below the last, until the added stress falls to a fifth of the soil's: 6 slices, 6.3 mm.
        [NeedsWpfFact]
        public void PadSettlementStepsTheDepthBySliceThickness()
        {
            var settlement = Calc.CalcServiceabilityLimitStateModel.CriticalLoadCombination(Run(SelectionTypes.PadOne, Sand, Lc(800, 20, 0, 200)))[0].DifferentialSettlementValid;
            var slices = settlement.StressesSettlementMax;
            Assert.Equal(6, slices.Count);
            for (int i = 0; i < slices.Count; i++)
                Assert.Equal(1 + slices.Take(i).Sum(s => s.Hi) + slices[i].Hi / 2, slices[i].Z, 9);
            Assert.Equal(0.0063, settlement.Smax, 4);
        }

        // The settlement S the verdict compares with the allowed settlement typed on the
        // soil page is the same 6.3 mm: 25 mm passes, 5 mm fails.
        [NeedsWpfFact]
        public void SettlementVerdictFollowsTheSlicesSettlement()
        {
            string Settlement(double sallow)
            {
                var work = Run(SelectionTypes.PadOne, Sand, Lc(800, 20, 0, 200));
                work.SoilModel.Sallow = sallow;
                SummaryTableGenerator.CriticalSummaryTable(work, out _, out _, out _, out _, out _, out _, out _, out string settlement, out _, out _, out _, out _, out _);
                return settlement;
            }
            Assert.Equal(RptMsg.CalcSucceededRptMsg, Settlement(25));
            Assert.Equal(RptMsg.CalcFailedRptMsg, Settlement(5));
        }

        // Rd = 800 tan 32 deg / 1.0 = 499.9 kN: Hy 20 kN passes, Hx 600 kN fails.
        [NeedsWpfFact]
        public void SlidingVerdictComparesTheHorizontalLoadWithTheResistance()
        {
            string Sliding(Load load)
            {
                SummaryTableGenerator.CriticalSummaryTable(Run(SelectionTypes.PadOne, Sand, load), out _, out _, out _, out _, out _, out _, out _, out _, out string sliding, out _, out _, out _, out _);
                return sliding;
            }
            Assert.Equal(RptMsg.CalcSucceededRptMsg, Sliding(Lc(800, 0, 20, 200)));
            Assert.Equal(RptMsg.CalcFailedRptMsg, Sliding(Lc(800, 600, 0, 200)));
        }

        // Hy 20 kN uses 20 / 499.9 of the sliding resistance, so the optimiser, whose
        // largest ratio is the bearing's 0.15, leaves the pad as it is (no step). DesignOptimization
        // holds a WPF Visibility as well.
        [NeedsWpfFact]
        public void OptimiserTakesTheSlidingRatioInY()
        {
            var work = Run(SelectionTypes.PadOne, Sand, Lc(800, 0, 20, 200));
            work.DesignParamModel.Optimization = new DesignOptimization { ConsiderOptimization = true, IncresementStep = 0.1 };
            Assert.Equal(0, Calc.CalcOptimizationModel.CalcOptimization(work, CalculationType.ULS).step);
        }

        // Mx 200 on V 800 puts the load e = 0.25 m off the middle of B = 2.5 m: q = N / B (1 +/- 6 e / B).
        [NeedsWpfFact]
        public void StripMomentGivesUnequalEdgePressures()
        {
            var q = Uls(Run(SelectionTypes.Strip, Sand, Lc(800, 0, 0, 200)), ECriticalLoadCombinations.ULSCriticalLCforBearingcheck).Stresses_distribution;
            Assert.Equal(6 * 0.25 / 2.5, (q.q1 - q.q3) / (q.q1 + q.q3), 9);
        }

        // A circular pad of R = 1.5 m lifting off (e > R/4): the base keeps the contact length
        // 3 (R - e) from the pressed edge, so the chord lies d = 2R - 3e from the centre and the
        // area is pi R^2 less the segment beyond it, R^2 acos(d/R) - d sqrt(R^2 - d^2). With
        // e = 0.45 m < R/3 the chord is past the far edge and the whole base stays (it was half).
        [NeedsWpfFact]
        public void CircularPadLiftingOffKeepsTheCircularSegment()
        {
            double Area(double mx)
            {
                var work = Run(SelectionTypes.CircPadOne, Sand, Lc(600, 0, 0, mx));
                work.FoundationModel.R = 1.5;
                var lc = work.LoadsModel.DesignLoads.LoadsCombination[0];
                return Calc.CalcUltimaLimitStateModel.GetStressesDistribution(Calc.CalcUltimaLimitStateModel.GetLoadEccentricity(work.FoundationModel, work, lc),
                    EConnectionType.Circular, work, lc, out _).Area;
            }
            double r = 1.5, d = 2 * r - 3 * 0.75;
            Assert.Equal(Math.PI * r * r - (r * r * Math.Acos(d / r) - d * Math.Sqrt(r * r - d * d)), Area(450), 9);
            Assert.Equal(Math.PI * r * r, Area(270), 9);
        }

        // Columns at -/+0.6 m (400 kN, Mx 100 each), Hy 20 on A (counted once): MyO = 100 + 20 x
        // (hC + hS) = 112 against Myres = 800 x L/2 - 200 = 1000.
        [NeedsWpfFact]
        public void TwoColumnOverturningTakesTheHorizontalLoadAtTheHeight()
        {
            var pad = Run(SelectionTypes.PadTwo, Sand, Lc(400, 0, 20, 100, 400, 100));
            pad.GeometryModel.ex1 = -0.6;
            pad.GeometryModel.ex2 = 0.6;
            var overturning = Uls(pad, ECriticalLoadCombinations.ULSCriticalLCforOverturningcheck).Overturningcheck;
            Assert.Equal(0.112, overturning.MOTProportion, 9);
        }

        // A softer sand (phi 22 deg) from 2.5 m down, 1.5 m below the base, governs the bearing, with
        // the load spread over it by a quarter of that depth, l = 0.375 m: the area is (B + l - 2 e)
        // (L + l), e = (Mx + Hx (h + 1.5)) / V with V the vertical load at that depth.
        [NeedsWpfFact]
        public void WeakerLayerWithinReachLowersTheBearingVerdict()
        {
            var sand = Uls(Run(SelectionTypes.PadOne, Sand, Lc(800, 20, 0, 200)), ECriticalLoadCombinations.ULSCriticalLCforBearingcheck).Layeredsubstrata;
            var layered = Uls(Run(SelectionTypes.PadOne, new[] { Layer(0, -2.5, 32, 18), Layer(-2.5, -20, 22, 17) }, Lc(800, 20, 0, 200)),
                ECriticalLoadCombinations.ULSCriticalLCforBearingcheck).Layeredsubstrata;
            Assert.True(layered.qultProportion > sand.qultProportion);
            Assert.Equal(1.5 / 4, layered.Hz, 9);
            Assert.Equal((2.875 - 2 * (200 + 20 * 2.1) / layered.V) * 3.375, layered.WTxy, 9);
            // The load on the layer adds the soil's weight above it, 18 x 1.5 kN/m2 over the mean area.
            Assert.Equal((2.875 * 3.375 + 2.5 * 3) / 2 * 18 * 1.5, layered.V - sand.V, 6);
        }
    }
}
