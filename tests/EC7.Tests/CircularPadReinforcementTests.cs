using System.Collections.Generic;
using System.Collections.ObjectModel;
using BraveRex.Data;
using EC7.Calculation;
using EC7.Models;
using EC7.Reports;
using EC7.ViewModels;
using Xunit;

namespace EC7.Tests
{
    // A circular pad's negative moments are sampled up to its column, and
    // a strip's and a circular pad's moments get their steel, whose verdict follows the load.
    public class CircularPadReinforcementTests
    {
        // A circular pad R 1.5 m, h 0.6 m, column 0.4 x 0.4 m under V 1000 kN, at the uniform
        // 163.7 kPa its pressure step gives (run with the material set by hand): its column stands
        // R + ex1 = 1.5 m from the edge, up to which the negative moments are sampled every 0.1 m.
        [Fact]
        public void CircularPadNegativeMomentsAreSampledUpToTheColumn()
        {
            var pad = new WorkModel(new ElementModel { FoundationModel = new GeometryModel { SelectionType = SelectionTypes.CircPadOne, R = 1.5, h = 0.6, l1 = 0.4, b1 = 0.4 } },
                new EC7.Data.IssueData().IssueModel, new GeneralModel());
            var uls = new UltimateLimitStateCriticalLC
            {
                CurrentLC = new Load { Name = "1", CollectionColumnLoads = new List<ColumnLoads> { new ColumnLoads { V = 1000 }, new ColumnLoads() } },
                Stresses_distribution = new CircularStressesDistribution { qmax = 163.671, qmin = 163.671 }
            };
            var bending = Calc.CalcReinforcementModel.GetBendingMoments_UniqueforCircular(pad, uls, new BendingMoments());
            Assert.Equal(15, Calc.CalcReinforcementModel.CalcUltimateNegativeMoment(pad, uls, false, bending).MyM.Count);
        }

        // The same pad with its column in the middle: the four zones between the diagonals from
        // the column's corners are alike, and so are their moments at the column faces (203.0 kNm).
        [Fact]
        public void CircularPadMomentsAreAlikeOnEverySideOfAMiddleColumn()
        {
            var pad = new WorkModel(new ElementModel { FoundationModel = new GeometryModel { SelectionType = SelectionTypes.CircPadOne, R = 1.5, h = 0.6, l1 = 0.4, b1 = 0.4 } },
                new EC7.Data.IssueData().IssueModel, new GeneralModel());
            var uls = new UltimateLimitStateCriticalLC { Stresses_distribution = new CircularStressesDistribution { qmax = 163.671, qmin = 163.671 } };
            var bending = Calc.CalcReinforcementModel.GetBendingMoments_UniqueforCircular(pad, uls, new BendingMoments());
            Assert.Equal(203.04, bending.MxA, 2);
            Assert.Equal(bending.MxA, bending.MxB, 6);
            Assert.Equal(bending.MxA, bending.MyA, 6);
            Assert.Equal(bending.MxA, bending.MyB, 6);
        }

        // From the pages (base 1 m down on sand, h 0.6 m, C25/30, B500B bars 16 mm at 100 mm: 20.1
        // cm2/m, 20 mm cover, d = 0.6 - 0.028 = 0.572 m to the outer X bars, fcd 17.86 MPa, fyd
        // 434.8 MPa). A strip 2.5 m wide under V 250 kN/m: 122.2 kPa, Mx = 122.2 x 1.25^2 / 2 =
        // 95.5 kNm per metre, mu = 95.5 / (1 x 0.572^2 x 17857) = 0.0163, z = 0.992 d, As = 95.5 /
        // (0.992 x 0.572 x 434783) = 3.87 cm2/m. A circular pad R 1.5 m (column 0.4 x 0.4 m) under V
        // 1000 kN: My 203.0 kNm on D = 3 m, mu 0.0116, As 2.74 cm2/m. Both, and their minimum
        // steel, within the bars: verified; twenty times the load (76.2, 53.7 cm2/m) is not.
        // The bars' and concrete's Selector holds a WPF field Mono cannot load.
        [LimitStateVerdictTests.NeedsWpfFact]
        public void StripAndCircularPadSteelFollowsTheLoad()
        {
            foreach (var (type, v, asx) in new[] { (SelectionTypes.Strip, 250.0, 3.87), (SelectionTypes.CircPadOne, 1000.0, 2.74) })
                for (int f = 1; f <= 20; f += 19)
                {
                    var work = Work(type, v * f);
                    var list = Calc.CalcReinforcementModel.CriticalLoadCombination(work);
                    Assert.NotEmpty(list);
                    if (f == 1) Assert.All(list, lc => Assert.Equal(asx, lc.BendingMomentsValid.Asxreq, 2));
                    SummaryTableGenerator.CriticalSummaryTable(work, out _, out _, out _, out _, out string reinforcement, out _, out _, out _, out _, out _, out _, out _, out _);
                    Assert.Equal(f == 1 ? BraveRex.Common.Properties.Resources.CalcSucceededRptMsg : BraveRex.Common.Properties.Resources.CalcFailedRptMsg, reinforcement);
                }
        }

        // The whole path's input as the pages give it (also PadReinforcementTests' pad 2.5 x 3.0 m).
        internal static WorkModel Work(SelectionTypes type, double v, double mx = 0)
        {
            var element = new ElementModel();
            var g = element.FoundationModel;
            g.SelectionType = type;
            if (type == SelectionTypes.Strip) { g.B = 2.5; g.b1 = 0.3; }
            else if (type == SelectionTypes.CircPadOne) { g.R = 1.5; g.l1 = 0.4; g.b1 = 0.4; }
            else { g.B = 2.5; g.L = 3; g.l1 = 0.4; g.b1 = 0.4; }
            g.h = 0.6;
            element.SoilModel.FormationLevel_z = -1;
            element.SoilModel.CollectionSoilLayer = new ObservableCollection<SoilLayer> { new SoilLayer { Z = -20, H = 20, ZUpLevel = 0, fi_deg = 32, fi = 32 * System.Math.PI / 180,
                ficvk = 32 * System.Math.PI / 180, Y_d = 18e3, Y_s = 18e3, Moi = 50e6 } };
            element.DesignParamModel.SlidingResistance = new DesignSlidingResistance();
            element.DesignParamModel.LargeEccentricity = new DesignLargeEccentricity();
            var bars = element.ReinforcementParamModel.ReinforcementParameters = new DesignReinforcementParameters();
            var general = new GeneralModel { DesignSettingModel = NewProjectTests.TemplateDesignSettings(), ConcreteMaterials = new MaterialList(), SteelMaterials = new MaterialList() };
            general.ConcreteMaterials.Items.Add(new Material { Name = "C25/30", Type = Material.MaterialType.Concrete, Resistance = 25e6, SelfWeight = 25000, Young = 31e9 });
            general.SteelMaterials.Items.Add(new Material { Name = "B500B", Type = Material.MaterialType.Reinforcement, Resistance = 500e6, SelfWeight = 78500, Young = 200e9 });
            g.ConcreteMaterial = new MaterialSelector { Index = 0 };
            general.ConcreteMaterials.Selectors.Add(g.ConcreteMaterial);
            bars.MainBarsMaterial.Index = 0;
            general.SteelMaterials.Selectors.Add(bars.MainBarsMaterial);
            var issue = new EC7.Data.IssueData().IssueModel;
            issue.LoadsModel.DesignCasesLoads = true;
            issue.LoadsModel.DesignLoads.UserLoadsCombination = new ObservableCollection<Load> { new Load { Name = "1", LimiteState = ELimiteStateNature.ULS, IsUse = true,
                CollectionColumnLoads = new List<ColumnLoads> { new ColumnLoads(), new ColumnLoads() }, VA = v, MxA = mx } };
            var work = new WorkModel(element, issue, general);
            issue.LoadsModel.DesignLoads.LoadsCombination = Calc.CalcLoadsModel.CalcCombination(work, true);
            return work;
        }
    }
}
