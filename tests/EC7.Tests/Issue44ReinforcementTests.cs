using System.Collections.Generic;
using EC7.Calculation;
using EC7.Models;
using EC7.ViewModels;
using Xunit;

namespace EC7.Tests
{
    // Issue 44, point 6: a circular pad's negative moments are sampled up to its column.
    public class Issue44ReinforcementTests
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
    }
}
