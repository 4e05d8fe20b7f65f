using BraveRex.Data;
using EC2.Data;
using EC7.Data;
using EC7.Models;
using Xunit;

namespace EC7.Tests
{
    // A new element and issue. The element's reinforcement parameters (WPF-bound through
    // their material selector) make their cover data as below.
    public class NewElementTests
    {
        // Without the hidden-string table every annex prefix matches, so the cover is read by
        // exposure class alone: X0's 10 mm plus the 10 mm deviation.
        [Fact]
        public void NewReinforcementDataHasItsCover()
        {
            Assert.Equal(0.02, (double)new CalculationData().Cnom, 9);
        }

        // A stored issue is the XML clone of the working one (ProjectData.UpdateIssue, EditIssue):
        // its limit-state models, which are not saved, are there with their check types.
        [Fact]
        public void StoredIssueHasItsLimitStateModels()
        {
            IssueModel stored = DeepCloner.XMLClone(new IssueData().IssueModel);
            Assert.Equal(ECriticalLoadCombinations.ULSCriticalLoadCombinations, stored.UltimaLimitStateModel.CriticalLoadCombinations);
            Assert.Equal(ECriticalLoadCombinationsServiceability.SLSCriticalLoadCombinations, stored.ServiceabilityLimitStateModel.CriticalLoadCombinations);
        }
    }
}
