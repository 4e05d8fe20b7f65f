using System;
using System.Collections.Generic;
using System.IO;
using System.IO.Packaging;
using System.Linq;
using System.Reflection;
using System.Xml;
using System.Xml.Serialization;
using BraveRex.Controls.Dialogs.Model;
using EC7.Calculation;
using EC7.Data;
using EC7.Models;
using EC7.ViewModels;
using Xunit;

namespace EC7.Tests
{
    // Loads reaching the checks. The loads page (LoadsViewModel), the Robot importer
    // (a WPF ValidationRule) and the project serializer hold WPF types and do not load under Mono:
    // the tests start from what they hand on (a load as the page's UpdatePair builds it, the
    // template's project part) and run the program's steps from there.
    public class LoadsTests
    {
        // As the page's UpdatePair builds a load from the entry: two columns, in use.
        static Load PageLoad(string name, ELimiteStateNature nature, double v)
        {
            var load = new Load { IsUse = true, CollectionColumnLoads = new List<ColumnLoads> { new ColumnLoads(), new ColumnLoads() } };
            load.Name = name;
            load.LimiteState = nature;
            load.VA = v;
            return load;
        }

        static WorkModel NewIssue(out LoadsModel loads)
        {
            var issue = new IssueData().IssueModel;
            loads = issue.LoadsModel;
            return new WorkModel(new ElementModel(), issue, new GeneralModel { DesignSettingModel = NewProjectTests.TemplateDesignSettings() });
        }

        // Design mode: "+" adds the page's load to the user list and asks for the combinations;
        // the checks (CriticalLoadCombination) work on the combinations in use.
        [Fact]
        public void DesignLoadReachesTheCombinationsTheChecksRead()
        {
            WorkModel work = NewIssue(out LoadsModel loads);
            loads.DesignCasesLoads = true;
            Load load = PageLoad("ULS1", ELimiteStateNature.ULS, 500);
            loads.DesignLoads.UserLoadsCombination.Add(load);
            loads.DesignLoads.LoadsCombination = Calc.CalcLoadsModel.CalcCombination(work, loads.DesignCasesLoads);
            Assert.Equal(new[] { load }, loads.DesignLoads.LoadsCombination.Where(lc => lc.IsUse));
        }

        // Characteristic loads: a dead and a live load give serviceability combinations besides
        // the ultimate ones (there were none: every SLS check stopped).
        [Fact]
        public void NewIssueWithDeadAndLiveLoadGetsSlsCombinations()
        {
            WorkModel work = NewIssue(out LoadsModel loads);
            loads.NatureLoads.UserLoadsCombination.Add(PageLoad("G1", ELimiteStateNature.DeadLoads, 500));
            loads.NatureLoads.UserLoadsCombination.Add(PageLoad("Q1", ELimiteStateNature.LifeLoads, 200));
            var combinations = Calc.CalcLoadsModel.CalcCombination(work, false);
            Assert.Equal(8, combinations.Count(lc => lc.LimiteState == ELimiteStateNature.ULS));
            Assert.Equal(2, combinations.Count(lc => lc.LimiteState == ELimiteStateNature.SLS));
        }

        // With a snow load besides them, equation 6.10 gives formula 13 and every formula's upper
        // key too, as for the other mixes: 10 ultimate combinations, and 8 of equation 6.10a.
        [Fact]
        public void NewIssueWithDeadLiveAndSnowLoadGetsEveryUlsCombination()
        {
            WorkModel work = NewIssue(out LoadsModel loads);
            loads.NatureLoads.UserLoadsCombination.Add(PageLoad("G1", ELimiteStateNature.DeadLoads, 500));
            loads.NatureLoads.UserLoadsCombination.Add(PageLoad("Q1", ELimiteStateNature.LifeLoads, 200));
            loads.NatureLoads.UserLoadsCombination.Add(PageLoad("S1", ELimiteStateNature.SnowLoads, 100));
            var combinations = Calc.CalcLoadsModel.CalcCombination(work, false);
            Assert.Equal(18, combinations.Count(lc => lc.LimiteState == ELimiteStateNature.ULS));
        }

        // Characteristic loads of all four kinds, with the combination factors as the factors
        // dialog sets them (imposed 0.7, wind 0.6, snow 0.5): in the serviceability combinations
        // an accompanying wind load takes the wind factor, imposed leading 500 + 200 + 100 * 0.6 +
        // 50 * 0.5 = 785 and snow leading 500 + 200 * 0.7 + 100 * 0.6 + 50 = 750.
        [Fact]
        public void AccompanyingWindTakesTheWindFactorInSlsCombinations()
        {
            WorkModel work = NewIssue(out LoadsModel loads);
            loads.NatureLoads.SafetyCorrelationCombination = new CorrelationSafetyFactors { PsiOE = 0.7, PsiOW = 0.6, PsiOS = 0.5 };
            loads.NatureLoads.UserLoadsCombination.Add(PageLoad("G1", ELimiteStateNature.DeadLoads, 500));
            loads.NatureLoads.UserLoadsCombination.Add(PageLoad("Q1", ELimiteStateNature.LifeLoads, 200));
            loads.NatureLoads.UserLoadsCombination.Add(PageLoad("W1", ELimiteStateNature.WindLoads, 100));
            loads.NatureLoads.UserLoadsCombination.Add(PageLoad("S1", ELimiteStateNature.SnowLoads, 50));
            var sls = Calc.CalcLoadsModel.CalcCombination(work, false).Where(lc => lc.LimiteState == ELimiteStateNature.SLS).ToList();
            Assert.Equal(785, sls[0].CollectionColumnLoads[0].V, 6);
            Assert.Equal(750, sls[2].CollectionColumnLoads[0].V, 6);
            Assert.Equal("0.6", loads.NatureLoads.CombinationCorrelation.First(c => c.Name == sls[0].Name).Wind);
        }

        // Equations 6.10 and 6.10b ticked together (the design settings' boxes are independent):
        // each gives its own group besides the template's 6.10a, 4 combinations each for a dead
        // and a live load.
        [Fact]
        public void Equations610And610bTogetherGiveAGroupEach()
        {
            WorkModel work = NewIssue(out LoadsModel loads);
            work.DesignSettingModel.According.isActive610 = true;
            loads.NatureLoads.UserLoadsCombination.Add(PageLoad("G1", ELimiteStateNature.DeadLoads, 500));
            loads.NatureLoads.UserLoadsCombination.Add(PageLoad("Q1", ELimiteStateNature.LifeLoads, 200));
            var combinations = Calc.CalcLoadsModel.CalcCombination(work, false);
            Assert.Equal(12, combinations.Count(lc => lc.LimiteState == ELimiteStateNature.ULS));
        }

        // A project read from the template (its design-settings part, as the project's serializer
        // reads it; the rest holds material selectors, WPF): the dialog model's own two approaches
        // come before the file's two; the main view's step on the read model keeps the file's.
        [Fact]
        public void TemplateReadKeepsItsTwoApproaches()
        {
            string path = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Projects", "Empty.ECp");
            DesignSettingsDialogModel dialog;
            using (Package package = Package.Open(path, FileMode.Open, FileAccess.Read))
            using (Stream s = package.GetPart(PackUriHelper.CreatePartUri(new Uri("/project.xml", UriKind.Relative))).GetStream())
            {
                var document = new XmlDocument();
                document.Load(s);
                XmlNode node = document.SelectSingleNode("/ProjectData/General/GeneralModel/DesignSettingsDialogModel");
                dialog = (DesignSettingsDialogModel)new XmlSerializer(typeof(DesignSettingsDialogModel)).Deserialize(new XmlNodeReader(node));
            }
            Assert.Equal(4, dialog.ApproachList.Count);
            var fromFile = dialog.ApproachList.Skip(2).ToList();
            typeof(MainViewModel).GetMethod("PrepareDatabase", BindingFlags.NonPublic | BindingFlags.Static).Invoke(null, new object[] { dialog });
            Assert.Equal(fromFile, dialog.ApproachList);
        }
    }
}
