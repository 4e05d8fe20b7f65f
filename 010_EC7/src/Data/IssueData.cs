/*
 * Builds the report text replacer for one issue and sets up that issue's model. The constructor
 * creates an IssueModel and fills in its loads, correlation factors and reinforcement.
 * CreateReplacer generates the main report once and caches it on that model. On every call it
 * refreshes the replacer's name and one dynamic block's names.
 */
namespace EC7.Data {
  using BraveRex.Data;
  using BraveRex.Reporting;
  using EC7.Models;
  using EC7.Reports;

  public partial class IssueData : IssueBase<ProjectData, GeneralData, ElementData, IssueData> {
    private IssueModel issueModel;
    public IssueModel IssueModel {
      get => issueModel;
      set => issueModel = value;
    }

    public override StringReplacer CreateReplacer() {
      // The report is generated only while the model holds no replacer. A model assigned through
      // IssueModel without one gets a fresh report on the next call.
      if (issueModel.MainReplacer == null) {
        issueModel.MainReplacer = ReportGenerator.GenerateMainReport(new WorkModel(base.Element.ElementModel, IssueModel,
            base.MainProject.General.GeneralModel), issueModel.CalculationType, true);
      }

      // The name is reset on every call, so a renamed issue shows its current full name even when
      // the cached replacer is reused.
      issueModel.MainReplacer.Name = base.FullName;
      // Any failure while finding or updating the block is swallowed, and the replacer is still
      // returned with its new name.
      try {
        StringReplacer dynamicBlockByName =
                issueModel.MainReplacer.GetDynamicBlockByName("T_2_4_1_21").GetDynamicBlockByNum(0);
        // Each key is removed before it is added again, so a repeated call replaces the value left
        // by an earlier one.
        dynamicBlockByName.RemoveReplacementString("DynamicBlockName");
        dynamicBlockByName.AddReplacementString("DynamicBlockName", base.Name, null);
        dynamicBlockByName.RemoveReplacementString(nameof(ElementName));
        dynamicBlockByName.AddReplacementString(nameof(ElementName), base.ElementName, null);
      } catch {
        // ignored
      }
      return issueModel.MainReplacer;
    }

    public IssueData() {
      // The model must exist before Initialize runs, because Initialize writes into it.
      issueModel = new IssueModel();
      Initialize();
    }

    /// <summary>
    /// Gives a new issue its loads, correlation factors and reinforcement model (the limit-state
    /// models are made by IssueModel).
    /// </summary>
    private void Initialize() {
      issueModel.LoadsModel = new LoadsModel { DesignLoads = new DesignLoadsModel<Load>(), NatureLoads = new NatureLoadsModel<Load>() };
      // Each load set starts whole, with its lists, its correlation factors and the first way the
      // imposed loads act, as the loads page completes a set.
      foreach (DesignLoadsModel<Load> loads in new DesignLoadsModel<Load>[] { issueModel.LoadsModel.DesignLoads, issueModel.LoadsModel.NatureLoads }) {
        loads.LoadsCombination = new System.Collections.ObjectModel.ObservableCollection<Load>();
        loads.UserLoadsCombination = new System.Collections.ObjectModel.ObservableCollection<Load>();
        loads.CombinationCorrelation = new System.Collections.ObjectModel.ObservableCollection<Combination>();
        loads.SafetyCorrelationCombination = new CorrelationSafetyFactors();
        loads.PreLifeLoadsAct = loads.LifeLoadsAct = ELifeLoadsAct.NotNecessarilySameTime;
      }
      issueModel.CorrelationSafwtyFactorsModel = new CorrelationSafetyFactorsModel();
      issueModel.ReinforcementModel = new ReinforcementModel();
      issueModel.ReinforcementModel.Init();
    }
  }
}
