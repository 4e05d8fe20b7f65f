using System.Globalization;
using System.Linq;
using BraveRex.Controls.Dialogs.Model;
using BraveRex.Controls.Dialogs.ViewModel;
using Xunit;

namespace BraveRex.Controls.Dialogs.Tests
{
    public class DesignSettingsTests
    {
        // Each set as (YGneg, Yc, YRv, YGdst): the action, material, resistance and uplift groups.
        static double[][] Sets(Approach approach) => approach.GetFactors()
            .Select(f => new[] { f.AFactors.YGneg, f.MFactors.Yc, f.RFactors.YRv, f.UFactors.YGdst }).ToArray();

        [Fact]
        public void EachApproachGivesItsCombinationsOfTheDefaultFactors()
        {
            Approach approach = new DesignSettingsDialogModel().CurrentApproach;

            approach.DesignApproach = DesignApproach.DA1;
            Assert.Equal(new[] { new[] { 1.35, 1.0, 1.0, 1.1 }, new[] { 1.0, 1.25, 1.0, 1.1 } }, Sets(approach));

            approach.DesignApproach = DesignApproach.DA2;
            Assert.Equal(new[] { new[] { 1.35, 1.0, 1.4, 1.1 } }, Sets(approach));

            approach.DesignApproach = DesignApproach.DA3;
            Assert.Equal(new[] { new[] { 1.35, 1.25, 1.0, 1.1 }, new[] { 1.0, 1.25, 1.0, 1.1 } }, Sets(approach));

            Assert.Empty(new Approach { DesignApproach = (DesignApproach)7 }.GetFactors());
        }

        [Fact]
        public void UserApproachIsEditedAndReadBack()
        {
            var model = new DesignSettingsDialogModel { Annex = CultureInfo.InvariantCulture };
            var vm = new DesignSettingsDialogViewModel(model);
            Assert.False(vm.IsControlsEnable);
            Assert.Equal(DesignApproach.DA1, vm.DesignApproach);

            vm.ListPartialFactorsIdx = 1;
            Assert.True(vm.IsControlsEnable);
            vm.DesignApproach = DesignApproach.DA3;
            vm.YGnegA2 = 1.2;
            vm.YRvR3 = 1.6;
            vm.OK.Execute(null);

            Assert.Equal(1, model.CurrentApproachIdx);
            Assert.Equal(new[] { 1.2, 1.25, 1.6, 1.1 }, Sets(model.ApproachList[1])[1]);
            Assert.Equal(1.0, model.ApproachList[0].YGnegA2);

            var reopened = new DesignSettingsDialogViewModel(model);
            Assert.Equal(1, reopened.ListPartialFactorsIdx);
            Assert.Equal(DesignApproach.DA3, reopened.DesignApproach);
            Assert.Equal(1.2, reopened.YGnegA2);

            // Cancel puts back the selection the dialog opened with and saves nothing.
            reopened.ListPartialFactorsIdx = 0;
            reopened.YGnegA2 = 9.0;
            reopened.Cancel.Execute(null);
            Assert.Equal(1, model.CurrentApproachIdx);
            Assert.Equal(1.2, model.CurrentApproach.YGnegA2);
        }
    }
}
