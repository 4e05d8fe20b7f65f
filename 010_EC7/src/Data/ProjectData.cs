/*
 * Runs a calculation for the working issue and stores issues in the project lists. Calculate
 * builds a WorkModel from the element, issue and general models, checks the soil layers and the
 * load combinations, runs the optimization, then makes a preview report and a main report. Each
 * stage runs only while the shared Calc.warnings code is 0, and the final code picks which message
 * is shown. UpdateIssue writes XML clones of the working element and issue into the lists and
 * regenerates the issue's block in the calculation note.
 */
using EC7.Calculation;
using EC7.Models;
using EC7.Properties;
using EC7.Reports;
using BraveRex;
using BraveRex.Data;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Windows;

namespace EC7.Data
{
    using Resources = EC7.Properties.Resources;
    public class ProjectData : ProjectBase<ProjectData, GeneralData, ElementData, IssueData>
    {
        /// <summary>
        /// Returns true only when Calc.warnings ends at 0; the same code is passed out, so the
        /// caller sees it even when it is nonzero.
        /// </summary>
        public override bool Calculate(out int warnings)
        {
            WorkModel workModel = new WorkModel(Element.ElementModel, Issue.IssueModel, General.GeneralModel);

            // Reset first so a code left in Calc.warnings by an earlier run cannot stop this one.
            Calc.warnings = 0;

            // A null or empty layer collection sets code 4, which skips every later stage and
            // shows the SoilLayerNeedDefined message.
            if (workModel.SoilModel.CollectionSoilLayer == null || workModel.SoilModel.CollectionSoilLayer.Count == 0)
                Calc.warnings = 4;

            if (Calc.warnings == 0)
            {
                IEnumerable<Load> natureLoads;
                IEnumerable<Load> designLoads;

                // DesignCasesLoads only picks which combination set is read; SLS entries always go
                // to natureLoads and ULS entries to designLoads.
                if (workModel.LoadsModel.DesignCasesLoads)
                {
                    natureLoads = workModel.LoadsModel.DesignLoads.LoadsCombination.Where(a => a.LimiteState == ELimiteStateNature.SLS);
                    designLoads = workModel.LoadsModel.DesignLoads.LoadsCombination.Where(a => a.LimiteState == ELimiteStateNature.ULS);
                }
                else
                {
                    natureLoads = workModel.LoadsModel.NatureLoads.LoadsCombination.Where(a => a.LimiteState == ELimiteStateNature.SLS);
                    designLoads = workModel.LoadsModel.NatureLoads.LoadsCombination.Where(a => a.LimiteState == ELimiteStateNature.ULS);
                }

                // Example: a ULS calculation with DesignCasesLoads off and no ULS entry in
                // NatureLoads sets code 7, so CalculationStoppedULS is shown and false is
                // returned.
                switch (Issue.IssueModel.CalculationType)
                {
                    case CalculationType.ULS:
                        if (designLoads.Count() == 0)
                            Calc.warnings = 7;
                        break;
                    case CalculationType.SLS:
                        if (natureLoads.Count() == 0)
                            Calc.warnings = 5;
                        break;
                    case CalculationType.Reinforcement:
                        if (designLoads.Count() == 0)
                            Calc.warnings = 7;
                        break;
                    default:
                        break;
                }
            }

            if (Calc.warnings == 0)
            {
                // Runs only when the inputs passed; codes read after this point are whatever
                // Calc.warnings holds once the optimization returns.
                workModel.OptimizationModal = Calc.CalcOptimizationModel.CalcOptimization(workModel, Issue.IssueModel.CalculationType);

                // Codes 6 and 3 are cleared when the optimization model reports IsOptimization, so
                // the reports are still generated for those cases.
                if ((Calc.warnings == 6 || Calc.warnings == 3) && workModel.OptimizationModal.IsOptimization)
                    Calc.warnings = 0;
            }

            if (Calc.warnings == 0)
            {
                // The preview report (last argument false) goes into the replacer matching the
                // calculation type; other types get no preview.
                switch (Issue.IssueModel.CalculationType)
                {
                    case CalculationType.ULS:
                        Issue.IssueModel.PreviewULSReplacer = ReportGenerator.GenerateMainReport(workModel, Issue.IssueModel.CalculationType, false);
                        break;
                    case CalculationType.SLS:
                        Issue.IssueModel.PreviewSLSReplacer = ReportGenerator.GenerateMainReport(workModel, Issue.IssueModel.CalculationType, false);
                        break;
                    case CalculationType.Reinforcement:
                        Issue.IssueModel.PreviewReinReplacer = ReportGenerator.GenerateMainReport(workModel, Issue.IssueModel.CalculationType, false);
                        break;
                    default:
                        break;
                }
            }

            // The same clearing is repeated before the main report, so a 6 or 3 raised by the
            // preview does not block it when IsOptimization is set.
            if ((Calc.warnings == 6 || Calc.warnings == 3) && workModel.OptimizationModal.IsOptimization)
                Calc.warnings = 0;

            // The main report is made with true as its last argument and is stored whatever the
            // calculation type.
            if (Calc.warnings == 0)
                Issue.IssueModel.MainReplacer = ReportGenerator.GenerateMainReport(workModel, Issue.IssueModel.CalculationType, true);

            // Cleared once more so a 6 or 3 raised by the main report does not reach the caller or
            // the messages when IsOptimization is set.
            if ((Calc.warnings == 6 || Calc.warnings == 3) && workModel.OptimizationModal.IsOptimization)
                Calc.warnings = 0;

            // Set before the messages so the out value and the return value agree.
            warnings = Calc.warnings;

            // At most one message is shown, chosen by the final code; codes without a branch here,
            // such as 1 or 9, show nothing but still make the method return false.
            if (Calc.warnings == 2)
            {
                MessageBox.Show(Resources.AttentionLargeLoad, Resources.Attention,
                    MessageBoxButton.OK, MessageBoxImage.Exclamation);
            }

            if (Calc.warnings == 3)
            {
                MessageBox.Show(Resources.TooBigAreaNegativePressure, Resources.Attention,
                    MessageBoxButton.OK, MessageBoxImage.Exclamation);
            }

            if (Calc.warnings == 4)
            {
                MessageBox.Show(Resources.SoilLayerNeedDefined, Resources.Attention,
                    MessageBoxButton.OK, MessageBoxImage.Exclamation);
            }

            if (Calc.warnings == 5)
            {
                MessageBox.Show(Resources.CalculationStoppedSLS, Resources.Attention,
                    MessageBoxButton.OK, MessageBoxImage.Exclamation);
            }

            if (Calc.warnings == 6)
            {
                MessageBox.Show(Resources.BiggerEccentricity, Resources.Attention,
                    MessageBoxButton.OK, MessageBoxImage.Exclamation);
            }

            if (Calc.warnings == 7)
            {
                MessageBox.Show(Resources.CalculationStoppedULS, Resources.Attention,
                    MessageBoxButton.OK, MessageBoxImage.Exclamation);
            }

            if (Calc.warnings == 8)
            {
                MessageBox.Show(Resources.OptimizationStopped, Resources.Attention,
                    MessageBoxButton.OK, MessageBoxImage.Exclamation);
            }

            if (Calc.warnings == 10)
            {
                MessageBox.Show(Resources.ULSEccentricityBiggerLoadCase, Resources.Attention,
                    MessageBoxButton.OK, MessageBoxImage.Exclamation);
            }

            return Calc.warnings == 0;
        }

        /// <summary>
        /// Builds a label from the calculation type followed by Workspace.WhiteSpace; an unknown
        /// type yields an empty string instead.
        /// </summary>
        public override string GetDefaultIssueDescription()
        {
            StringBuilder stringBuilder = new StringBuilder();

            switch (Issue.IssueModel.CalculationType)
            {
                case CalculationType.ULS:
                    stringBuilder.Append(Resources.UltimateLimitState);
                    stringBuilder.Append(Workspace.WhiteSpace);
                    break;
                case CalculationType.SLS:
                    stringBuilder.Append(Resources.ServicebilityLimitState);
                    stringBuilder.Append(Workspace.WhiteSpace);
                    break;
                case CalculationType.Reinforcement:
                    stringBuilder.Append(Resources.Reinforcment);
                    stringBuilder.Append(Workspace.WhiteSpace);
                    break;
                default:
                    return string.Empty;
            }
            return stringBuilder.ToString();
        }

        /// <summary>
        /// Stores the working issue under newName with its element: the list entries it was
        /// opened from are replaced, or new entries are added, and the stored issue is selected.
        /// </summary>
        public override bool UpdateIssue(string newName)
        {
            if (string.IsNullOrEmpty(newName))
                return false;
            // The name is set before cloning so that both the stored clone and the replacer carry
            // it.
            Issue.Name = newName;
            ElementData element = DeepCloner.XMLClone(Element);
            if (element == null)
                return false;
            // Both clones are made before either list changes, so a failed clone changes nothing.
            bool isNewElement = IsNewElement;
            // A new element gets the index equal to the list count, which is the slot Elements.Add
            // fills later.
            if (isNewElement)
                Issue.ElementIndex = Elements.Count;

            // Example: with IsUpdatable and IssueIndex 2 the entry at 2 is replaced; otherwise
            // with 5 issues the index is 5 and the clone is appended.
            int index = IsUpdatable ? IssueIndex : Issues.Count;
            // Null when appending, since no block exists yet under an old name.
            string oldFullName = index < Issues.Count ? Issues[index].FullName : null;
            // Set before cloning so the stored issue keeps its own list position.
            Issue.Index = index;
            IssueData issue = DeepCloner.XMLClone(Issue);
            if (issue == null)
                return false;
            if (isNewElement)
                Elements.Add(element);
            else
                Elements[Issue.ElementIndex] = element;
            // The issue's report goes into the calculation note: an updated issue replaces its
            // block, found under its old name when it was renamed. It is made from the working
            // issue, before its XML clone (without replacer and calculation type) is swapped in.
            BraveRex.Reporting.StringReplacer replacer = Issue.CreateReplacer();
            replacer.OldName = oldFullName;
            if (index < Issues.Count)
                Issues[index] = issue;
            else
                Issues.Add(issue);
            // Selects the stored issue, whether it replaced an entry or was appended.
            IssueIndex = index;
            ReportFactory.GenerateBlock(replacer);
            return true;
        }

        /// <summary>
        /// Application and version the project was last read by; set by EC7DeserializationReactor.
        /// </summary>
        [System.Xml.Serialization.XmlIgnore]
        public BraveRex.Serialize.VersionInfo VersionInfo { get; set; }

        /// <summary>
        /// Get and set pass straight through to the base property with no added behaviour.
        /// </summary>
        public override IssueData Issue
        {
            get { return base.Issue; }
            set { base.Issue = value; }
        }
    }
}
