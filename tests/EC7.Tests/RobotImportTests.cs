using System.Collections.ObjectModel;
using System.Linq;
using EC7.Calculation;
using EC7.Data;
using EC7.Models;
using EC7.ViewModels;
using RobotOM;
using Xunit;

namespace EC7.Tests
{
    // The Robot import gives loads. In Robot (the stand-in) a 3 m column bar
    // stands on a fixed support node at (2, 3, 0); the calculated model holds that node's reactions:
    // DL1 FZ 500, FX 10; LL1 FZ 200; COMB1 = 1.35 DL1 + 1.5 LL1: FZ 975, FX 13.5. The support node and
    // the three cases are selected. The loads page's import dialog, in design mode and its default
    // "Selected cases", hands back three ULS loads in use, each case once, in case order (VA 500, 200,
    // 975; Hx turned: -10, 0, -13.5), and the combinations step keeps them for the checks. It gave 0
    // loads while the line equation's list was never created or a foot at z = 0 was taken as off its
    // line, and each load three times while every selected case re-ran the whole selection.
    // The importer is a WPF ValidationRule: the test runs where WPF loads.
    public class RobotImportTests
    {
        [LimitStateVerdictTests.NeedsWpfFact]
        public void RobotCasesImportAsUlsLoadsInUseAndReachTheCombinations()
        {
            var robot = new RobotApplication { Visible = 1 };
            robot.Project.New(IRobotProjectType.I_PT_FRAME_3D);
            RobotStructure s = robot.Project.Structure;
            s.Nodes.Create(1, 2, 3, 0);
            s.Nodes.Create(2, 2, 3, 3);
            s.Bars.Create(1, 1, 2);
            ((RobotBar)s.Bars.Get(1)).StructuralType = IRobotObjectStructuralType.I_OST_COLUMN;
            s.Labels.Store(s.Labels.Create(IRobotLabelType.I_LT_NODE_SUPPORT, "Fixed"));
            s.Nodes.Get(1).SetLabel(IRobotLabelType.I_LT_NODE_SUPPORT, "Fixed");
            s.Cases.Create(1, "DL1", IRobotCaseType.I_CT_SIMPLE, IRobotCaseNature.I_CN_PERMANENT);
            s.Cases.Create(2, "LL1", IRobotCaseType.I_CT_SIMPLE, IRobotCaseNature.I_CN_EXPLOATATION);
            s.Cases.Create(3, "COMB1", IRobotCaseType.I_CT_COMBINATION, IRobotCaseNature.I_CN_PERMANENT);
            s.Results.Nodes.Reactions.Set(1, 1, 1, new RobotReactionData(10, 0, 500, 0, 0));
            s.Results.Nodes.Reactions.Set(1, 2, 1, new RobotReactionData(0, 0, 200, 0, 0));
            s.Results.Nodes.Reactions.Set(1, 3, 1, new RobotReactionData(13.5, 0, 975, 0, 0));
            s.Selections.Get(IRobotObjectType.I_OT_NODE).AddOne(1);
            for (int c = 1; c <= 3; c++)
                s.Selections.Get(IRobotObjectType.I_OT_CASE).AddOne(c);

            var dialog = new ImportDesignLoadsFromARSAVM { IsDesignLoad = true, connectionType = EConnectionType.Rectangular };
            dialog.OkClick();
            var loads = dialog.ImportedDesignLoadCollectionFromARSA;
            Assert.Equal(new[] { "1-DL1", "2-LL1", "3-COMB1" }, loads.Select(l => l.Name));
            Assert.All(loads, l => Assert.True(l.IsUse && l.LimiteState == ELimiteStateNature.ULS));
            Assert.Equal(new[] { 500, 200, 975.0 }, loads.Select(l => l.VA));
            Assert.Equal(new[] { -10, 0, -13.5 }, loads.Select(l => l.HxA));

            var issue = new IssueData().IssueModel;
            issue.LoadsModel.DesignCasesLoads = true;
            issue.LoadsModel.DesignLoads.UserLoadsCombination = new ObservableCollection<Load>(loads);
            var work = new WorkModel(new ElementModel(), issue, new GeneralModel { DesignSettingModel = NewProjectTests.TemplateDesignSettings() });
            Assert.Equal(loads, Calc.CalcLoadsModel.CalcCombination(work, true).Where(lc => lc.IsUse && lc.LimiteState == ELimiteStateNature.ULS));
        }
    }
}
