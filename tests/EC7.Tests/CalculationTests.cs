using System.Collections.Generic;
using System.Collections.ObjectModel;
using EC7.Calculation;
using EC7.Models;
using Xunit;

namespace EC7.Tests
{
    // The calculations as the ULS, SLS and reinforcement view models call them, on a rectangular pad
    // made for the test. Under Mono only the paths that do not read the footing's material run: the
    // material selector (BraveRex.Data.Selector) holds a WPF field, so self weight (and with it every
    // bearing, settlement, bending and optimisation run) needs WPF.
    public class CalculationTests
    {
        static WorkModel Pad(double b, double l, double phiDeg = 30, double yfi = 1.0)
        {
            var geometry = new GeometryModel { eConnectionType = EConnectionType.Rectangular, B = b, L = l, h = 0.5, HC = 0.5 };
            var soil = new SoilModel { CollectionSoilLayer = new ObservableCollection<SoilLayer> { new SoilLayer { fi = phiDeg * System.Math.PI / 180, fi_deg = phiDeg, H = 5 } } };
            var element = new ElementModel
            {
                FoundationModel = geometry, SoilModel = soil,
                DesignParamModel = new DesignParamModel { SlidingResistance = new DesignSlidingResistance { PassiveOfSoil = true }, Rounding = new DesignRounding { IsRoundUp = true } }
            };
            var settings = new DesignSettingModel();
            settings.SetCombinationSetsDesignApproach.Add(new setCombinationSetsDesignApproach { soil = new SoilParameters { Yfi = yfi, Yc = 1, Ycu = 1, Yy = 1 } });
            return new WorkModel(element, new IssueModel(), new GeneralModel { DesignSettingModel = settings });
        }

        static Load Columns(params ColumnLoads[] columns) => new Load { CollectionColumnLoads = new List<ColumnLoads>(columns) };

        // Loads: the horizontal actions on the base are the sums of the column loads' components:
        // Hx = 10 + 5 = 15 kN, Hy = 4 - 1 = 3 kN; a single column gives its own.
        [Fact]
        public void HorizontalActionsSumTheColumnLoads()
        {
            var two = Columns(new ColumnLoads { Hx = 10, Hy = 4 }, new ColumnLoads { Hx = 5, Hy = -1 });
            Assert.Equal(15, Calc.CalcLoadsModel.Hx(two), 9);
            Assert.Equal(3, Calc.CalcLoadsModel.Hy(two), 9);
            Assert.Equal(7, Calc.CalcLoadsModel.Hx(Columns(new ColumnLoads { Hx = 7 })), 9);
        }

        // ULS load eccentricity (EN 1997-1 6.5.4, 2 m x 2 m pad): e = (M + H h) / V with the
        // horizontal load acting hC = 0.5 m above the base.
        //   V = 1000, M = 100, H = 40: e = (100 + 20) / 1000 = 0.12 m, e/L = 0.06 <= 1/3: no precaution.
        //   M = 700: e = 0.72 m, e/L = 0.36 > 1/3: base-reaction (special precautions), not above 0.5.
        [Fact]
        public void LoadEccentricityFlagsLoadsOutsideTheMiddleThird()
        {
            var pad = Pad(2, 2);
            var small = Calc.CalcUltimaLimitStateModel.GetLoadEccentricity(pad.FoundationModel, pad, Columns(new ColumnLoads { V = 1000, Mx = 100, Hx = 40 }));
            Assert.Equal(0.12, small.eTx, 9);
            Assert.False(small.IsBaseReaction);
            var large = Calc.CalcUltimaLimitStateModel.GetLoadEccentricity(pad.FoundationModel, pad, Columns(new ColumnLoads { V = 1000, Mx = 700, Hx = 40 }));
            Assert.Equal(0.72, large.eTx, 9);
            Assert.True(large.IsBaseReaction);
            Assert.False(large.IsVeryBaseReaction);
        }

        // Two equal columns without moments or horizontal loads, placed symmetrically: the resultant
        // V = 500 + 500 = 1000 kN acts at the centre, e = 0 (the second column's V is no moment).
        [Fact]
        public void TwoEqualColumnsLoadTheCentre()
        {
            var pad = Pad(2, 3);
            pad.FoundationModel.eColumnType = EColumnType.Two;
            var e = Calc.CalcUltimaLimitStateModel.GetLoadEccentricity(pad.FoundationModel, pad, Columns(new ColumnLoads { V = 500 }, new ColumnLoads { V = 500 }));
            Assert.Equal(0, e.eTx, 9);
        }

        // Sliding (EN 1997-1 Annex C, smooth vertical face, level ground): phi'd = 30 deg,
        // Ka = tan^2(45 - 15) = 1/3, Kp = tan^2(45 + 15) = 3.
        [Fact]
        public void EarthPressureCoefficientsOfTheSlidingCheck()
        {
            var pad = Pad(2, 2);
            Assert.Equal(1.0 / 3, Calc.CalcDesignParamModel.Ka(pad)[0], 6);
            Assert.Equal(3.0, Calc.CalcDesignParamModel.Kp(pad)[0], 6);
        }

        // Large eccentricity: the dimensions are taken on a 0.1 m grid, up or down as the design
        // parameters say: B = 1.234 m gives 1.3 (up) or 1.2 (down); the plain check keeps 1.234.
        [Fact]
        public void LargeEccentricityRoundsTheDimensions()
        {
            var pad = Pad(1.234, 2);
            Assert.Equal(1.234, Calc.CalcDesignParamModel.B(pad), 9);
            Assert.Equal(1.3, Calc.CalcDesignParamModel.B(pad, true), 9);
            pad.DesignParamModel.Rounding.IsRoundUp = false;
            Assert.Equal(1.2, Calc.CalcDesignParamModel.B(pad, true), 9);
        }

        // Reinforcement layout: bars at spacing s over the base less the cover at both ends, plus
        // the first: L = 2.0, c = 0.05, s = 0.15: 1.9 / 0.15 = 12.67 -> 12 + 1 = 13 bars rounding down,
        // 13 + 1 = 14 rounding up (spacing kept <= s); no spacing, no bars.
        [Fact]
        public void BarCountFollowsSpacingAndCover()
        {
            Assert.Equal(13, Calc.CalcReinforcementModel.GetBarsQty(2.0, 0.05, 0.15));
            Assert.Equal(14, Calc.CalcReinforcementModel.GetBarsQty(2.0, 0.05, 0.15, false));
            Assert.Equal(0, Calc.CalcReinforcementModel.GetBarsQty(2.0, 0.05, 0));
        }

        // A point's direction angle keeps its quadrant: (-1, 1) lies at 3 pi/4 (not -pi/4, the angle
        // of (1, -1)); the origin gives 0.
        [Fact]
        public void PointDirectionAngleKeepsTheQuadrant()
        {
            Assert.Equal(3 * System.Math.PI / 4, new Point2d(-1, 1).GetAngleToX(), 9);
            Assert.Equal(0, new Point2d(0, 0).GetAngleToX(), 9);
        }
    }
}
