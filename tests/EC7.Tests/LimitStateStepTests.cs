using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Reflection;
using EC7.Calculation;
using EC7.Models;
using Xunit;

namespace EC7.Tests
{
    // The limit-state steps on a pad made in the test. Under Mono the bearing, sliding, overturning
    // and reinforcement runs stop at the self weight (the concrete's Selector holds a WPF field), so
    // the steps after it are called directly.
    public class LimitStateStepTests
    {
        // A 2 x 2.5 x 0.6 m pad on one layer (phi 30 deg), partial factors 1.
        static WorkModel Pad(params Load[] combinations)
        {
            var geometry = new GeometryModel { eConnectionType = EConnectionType.Rectangular, eColumnType = EColumnType.One, B = 2, L = 2.5, h = 0.6 };
            var layer = new SoilLayer { fi = Math.PI / 6, fi_deg = 30, ficvk = Math.PI / 6, H = 5, Z = -5, Y_d = 18, Y_s = 20, cu = 50 };
            var element = new ElementModel
            {
                FoundationModel = geometry, SoilModel = new SoilModel { CollectionSoilLayer = new ObservableCollection<SoilLayer> { layer } },
                DesignParamModel = new DesignParamModel { SlidingResistance = new DesignSlidingResistance(), Rounding = new DesignRounding(), LargeEccentricity = new DesignLargeEccentricity { OverturningCheck = true } }
            };
            var settings = new DesignSettingModel();
            settings.SetCombinationSetsDesignApproach.Add(new setCombinationSetsDesignApproach
            {
                soil = new SoilParameters { Yfi = 1, Yc = 1, Ycu = 1, Yy = 1 }, factors = new Factors { YRv = 1, YRh = 1 },
                actionsGEO = new OnActionsGEO { Ygneg = 1, Ygpos = 1, Yqneg = 1, Yqpos = 1 }, actionsUPL = new OnActionsUPL()
            });
            var loads = new LoadsModel { DesignCasesLoads = true, DesignLoads = new DesignLoadsModel<Load>
            {
                LoadsCombination = new ObservableCollection<Load>(combinations), UserLoadsCombination = new ObservableCollection<Load>(),
                CombinationCorrelation = new ObservableCollection<Combination>(combinations.Select(lc => new Combination { NameLoad = lc.Name, IsUse = true }))
            } };
            var issue = new IssueModel { LoadsModel = loads, UltimaLimitStateModel = new UltimaLimitStateModel { CriticalLoadCombinations = ECriticalLoadCombinations.ULSCriticalLoadCombinations } };
            return new WorkModel(element, issue, new GeneralModel { DesignSettingModel = settings });
        }

        static Load Lc(string name, double v, double mx, double hx) =>
            new Load { Name = name, IsUse = true, CollectionColumnLoads = new List<ColumnLoads> { new ColumnLoads { V = v, Mx = mx, Hx = hx } } };

        static object Step(string name, params object[] args) =>
            typeof(Calc.CalcUltimaLimitStateModel).GetMethod(name, BindingFlags.NonPublic | BindingFlags.Static).Invoke(null, args);

        // Undrained bearing (EN 1997-1 D.3) on a cohesive layer, cu = 50, H = 0, B/L = 2/2.5:
        // R/A' = (pi + 2) cu bc sc ic + q with bc = ic = 1, sc = 1 + 0.2 * 0.8 = 1.16.
        [Fact]
        public void UndrainedBearingOnACohesiveLayer()
        {
            var pad = Pad(Lc("1", 1000, 50, 0));
            var layer = pad.SoilModel.CollectionSoilLayer[0];
            layer.IsCohesion = true;
            var pressure = new FactoryStressesDistribution().GetStressesDistribution(EConnectionType.Rectangular);
            pressure.qmax = 200;
            var u = (UndrainedConditions)Step("Calculate_UndrainedConditions", pad, new RectangularLoadEccentricity(), pressure,
                new LayeredSubstrata { B = 2, L = 2.5 }, pad.LoadsModel.DesignLoads.LoadsCombination[0], layer);
            Assert.Equal((Math.PI + 2) * layer.cu_by_Div(1) * 1.16 + u.qi, u.qultUD, 6);
            Assert.Equal(200 / u.qultUD, u.qultProportion, 9);
        }

        // A strip's pressures: q1 and q2 share the edge value fUB, q3 and q4 the other edge's.
        [Fact]
        public void StripDistributionHoldsItsEdgePressures()
        {
            var strip = new FactoryStressesDistribution().GetStressesDistribution(EConnectionType.Strip);
            strip.q1 = 120;
            strip.q3 = 80;
            Assert.Equal(new[] { 120.0, 120, 80, 80 }, new[] { strip.q1, strip.q2, strip.q3, strip.q4 });
        }

        // Sliding (EN 1997-1 6.5.3 (6.3a)): Rd = V tan(delta) / gamma_R;h = 1000 tan 30 deg / 1.
        [Fact]
        public void SlidingResistanceTakesTheVerticalLoad()
        {
            var pad = Pad(Lc("1", 1000, 50, 20));
            var layer = pad.SoilModel.CollectionSoilLayer[0];
            layer.IsCohesion = true;
            var column = pad.LoadsModel.DesignLoads.LoadsCombination[0].CollectionColumnLoads[0];
            Assert.Equal(1000 * Math.Tan(Math.PI / 6), Calc.CalcLoadsModel.CalcRds(layer.Deltakan_min, 1, column.CmaD, 0), 6);
        }

        // The governing combination of each check: the second has the larger eccentricity,
        // use of the sliding resistance (Hd / Rres) and uplift ratio, so sliding, overturning and
        // uplift all name it, on a rectangle and on a circle (whose overturning named the first).
        [Fact]
        public void GoverningCombinationIsChosenOverTheFirst()
        {
            UltimateLimitStateCriticalLC Result(string name, double e, double sliding, double stability) => new UltimateLimitStateCriticalLC
            {
                CurrentLC = Lc(name, 1000, 0, 0), Load_eccentricity = new RectangularLoadEccentricity { eTx = e, A = 5 },
                Slidingcheck = new List<SlidingCheck> { new SlidingCheck { HdProportion = sliding } }, Failurebyuplift = new FailureByUplift { Stability = stability }
            };
            var pad = Pad(Lc("1", 1000, 0, 0));
            foreach (var type in new[] { EConnectionType.Rectangular, EConnectionType.Circular })
            {
                var critical = (IList<UltimateLimitStateCriticalLC>)Step("GetCriticalLCForEachULSCheckType", pad,
                    new List<UltimateLimitStateCriticalLC> { Result("1", 0.05, 0.1, 0.1), Result("2", 0.3, 0.5, 0.5) },
                    ECriticalLoadCombinations.ULSCriticalLoadCombinations, type, new List<SoilQult>());
                foreach (var check in new[] { ECriticalLoadCombinations.ULSCriticalLCforSlidingcheck, ECriticalLoadCombinations.ULSCriticalLCforOverturningcheck, ECriticalLoadCombinations.ULSCriticalLCforUpliftcheck })
                    Assert.Equal("2", critical.Single(c => c.CriticalLoadCombinations == check).LCNameX);
            }
        }

        // Overturning names the combination whose eccentricity is largest in size, of either sign:
        // Mx -300 on 1000 kN (e = -0.3 m) governs Mx 100 (e = 0.1 m), and with My -100 too (both
        // eccentricities negative) the check is still kept (it named the 0.1 m one, or was lost).
        [Fact]
        public void OverturningTakesTheLargestEccentricityOfEitherSign()
        {
            string Overturning(params Load[] combinations)
            {
                var pad = Pad(combinations);
                var results = combinations.Select(lc => new UltimateLimitStateCriticalLC { CurrentLC = lc, Load_eccentricity = Calc.CalcUltimaLimitStateModel.GetLoadEccentricity(pad.FoundationModel, pad, lc) }).ToList();
                var critical = (IList<UltimateLimitStateCriticalLC>)Step("GetCriticalLCForEachULSCheckType", pad, results,
                    ECriticalLoadCombinations.ULSCriticalLCforOverturningcheck, EConnectionType.Rectangular, new List<SoilQult>());
                return critical.SingleOrDefault()?.LCNameX;
            }
            Assert.Equal("1", Overturning(Lc("1", 1000, -300, 0), Lc("2", 1000, 100, 0)));
            var both = Lc("1", 1000, -300, 0);
            both.CollectionColumnLoads[0].My = -100;
            Assert.Equal("1", Overturning(both));
        }

        // A load past L/3 from the middle is a base reaction (the large-eccentricity warning and
        // design) on either side: Mx +/-1000 on 1000 kN, |e| = 1.0 m > 2.5 / 3.
        [Fact]
        public void BaseReactionTakesTheEccentricityOfEitherSign()
        {
            foreach (var mx in new[] { 1000.0, -1000 })
            {
                var pad = Pad(Lc("1", 1000, mx, 0));
                Assert.True(Calc.CalcUltimaLimitStateModel.GetLoadEccentricity(pad.FoundationModel, pad, pad.LoadsModel.DesignLoads.LoadsCombination[0]).IsBaseReaction);
            }
        }

        // Reinforcement: the x moment of the negative-moment step is kept in MxM, which the
        // minimum-reinforcement step takes the largest of (it threw on an empty list).
        [Fact]
        public void MinimumReinforcementReadsTheXMoments()
        {
            var lc = Lc("1", 1000, 50, 20);
            lc.CollectionColumnLoads.Add(new ColumnLoads());
            var pad = Pad(lc);
            var uls = new UltimateLimitStateCriticalLC { CurrentLC = lc };
            var bending = Calc.CalcReinforcementModel.CalcUltimateNegativeMoment(pad, uls, false, new BendingMoments { W = 0.6, a = 0.5, RxA = -50, RxB = 200, fUL = 100 });
            Calc.CalcReinforcementModel.CalcMinimumReinforcment(pad, uls, false, bending);
            Assert.Equal(new[] { bending.MxMax }, bending.MxM);
        }

        // Settlement: each slice gives its settlement 0.8 alpha p0 h / Eoed, which Smax sums
        // (not its thickness h): 0.8 * 0.5 * 200 * 0.5 / 10000 = 0.004 m.
        [Fact]
        public void SliceGivesItsSettlement()
        {
            var pad = Pad(Lc("1", 1000, 0, 0));
            var layer = pad.SoilModel.CollectionSoilLayer[0];
            layer.Moi = 10;
            var slice = (StressesSettlement)typeof(Calc.CalcServiceabilityLimitStateModel).GetMethod("GetStressesSettlementObject", BindingFlags.NonPublic | BindingFlags.Static)
                .Invoke(null, new object[] { pad, layer, 1.0, 200.0, 0.5, 0.5 });
            Assert.Equal(0.8 * 0.5 * 200 * 0.5 / layer.Moi_ToKilo, slice.Dsettlement, 9);
        }

        // Settlement under the pad at 200 kPa (base 1 m down, B = 2 m: 1 m slices, cut-off
        // 3 B = 6 m) on two 9 m layers below a 1 m top layer ending at the base: the slicing starts
        // in the first layer below the base (the top one, above it, takes no slice), stops there at
        // the slice passing 6 m, and the layer below adds none.
        [Fact]
        public void SettlementSlicingStopsAtTheCutOff()
        {
            var pad = Pad(Lc("1", 1000, 0, 0));
            var upper = pad.SoilModel.CollectionSoilLayer[0];
            upper.Z = -10; upper.H = 9; upper.Moi = 10;
            var lower = new SoilLayer { Z = -19, H = 9, Y_d = 18, Y_s = 20, Moi = 10 };
            var top = new SoilLayer { Z = -1, H = 1, Y_d = 18, Y_s = 20, Moi = 10 };
            pad.SoilModel.CollectionSoilLayer.Add(lower);
            pad.SoilModel.CollectionSoilLayer.Insert(0, top);
            pad.SoilModel.FormationLevel_z = -1;
            var pressure = new FactoryStressesDistribution().GetStressesDistribution(EConnectionType.Rectangular);
            pressure.q1 = pressure.q2 = pressure.q3 = pressure.q4 = 200;
            var lc = new UltimateLimitStateCriticalLC { CurrentLC = pad.LoadsModel.DesignLoads.LoadsCombination[0], Load_eccentricity = new RectangularLoadEccentricity(), Stresses_distribution = pressure };
            var settlement = (SettlementCheck)typeof(Calc.CalcServiceabilityLimitStateModel).GetMethod("CalculateSettlement", BindingFlags.NonPublic | BindingFlags.Static)
                .Invoke(null, new object[] { pad, lc });
            Assert.Equal(7, settlement.StressesSettlement.Sum(s => s.Hi), 9);
            Assert.DoesNotContain(settlement.StressesSettlement, s => s.CurrentSoilLayer == lower);
            Assert.DoesNotContain(settlement.StressesSettlement, s => s.CurrentSoilLayer == top);
            var differential = (DifferentialSettlementCheck)typeof(Calc.CalcServiceabilityLimitStateModel).GetMethod("DifferentialSettlement", BindingFlags.NonPublic | BindingFlags.Static)
                .Invoke(null, new object[] { pad, lc });
            Assert.DoesNotContain(differential.StressesSettlementMax, s => s.CurrentSoilLayer == top);
        }
    }
}
