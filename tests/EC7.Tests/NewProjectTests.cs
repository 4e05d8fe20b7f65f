using System;
using System.Collections.Generic;
using System.IO;
using System.IO.Packaging;
using System.Linq;
using System.Xml;
using System.Xml.Serialization;
using EC7.Calculation;
using EC7.Data;
using EC7.Models;
using Xunit;

namespace EC7.Tests
{
    // EC7's start and new project. Under Mono the project's element (its icons are WPF
    // styles) and with it ProjectData and ProjectSerializer do not load: the tests read the parts
    // that do, as the program reads them.
    public class NewProjectTests
    {
        // The shipped new-project template's design settings, read from its project part.
        internal static DesignSettingModel TemplateDesignSettings()
        {
            string path = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Projects", "Empty.ECp");
            using (Package package = Package.Open(path, FileMode.Open, FileAccess.Read))
            using (Stream s = package.GetPart(PackUriHelper.CreatePartUri(new Uri("/project.xml", UriKind.Relative))).GetStream())
            {
                var document = new XmlDocument();
                document.Load(s);
                XmlNode node = document.SelectSingleNode("/ProjectData/General/GeneralModel/DesignSettingModel");
                return (DesignSettingModel)new XmlSerializer(typeof(DesignSettingModel)).Deserialize(new XmlNodeReader(node));
            }
        }

        // The table of hidden strings is not shipped: a lookup gives "" (the 6.10b text joins the
        // reduction and the factor with one), and nothing throws.
        [Fact]
        public void HiddenStringLookupWithoutTheTableIsEmpty()
        {
            var gamma = new OnActionsGEO { Ygneg = 1.35, Ygpos = 1.0, Yqneg = 1.5 };
            var c = Calc.CalcLoadsModel.CombineLiveLoadFunc(100, 50, 0, 0, new CorrelationSafetyFactors(), gamma, false,
                new LoadCombinationsAccording { isActive610b = true }, false);
            Assert.Equal("0.851.35", c.combination.Dead);
        }

        // A new project's design approach (the template's settings) reaches the combinations of a
        // new issue's characteristic loads, each surcharge taken as permanent or variable by its
        // load's nature: the surcharges give 1.35 G + 1.5 Q psi0 = 10 * 1.35 +
        // 5 * 1.5 * 0.7 = 18.75. (The column forces pick their combination rule by the name of the
        // set, a hidden string, so they stay 0 in this build.)
        [Fact]
        public void DesignApproachUnfavourableFactorsReachACombination()
        {
            var issue = new IssueData().IssueModel;
            NatureLoadsModel<Load> loads = issue.LoadsModel.NatureLoads;
            loads.SafetyCorrelationCombination.PsiOE = 0.7;
            loads.UserLoadsCombination.Add(new Load { LimiteState = ELimiteStateNature.DeadLoads, qsur = 10, CollectionColumnLoads = new List<ColumnLoads> { new ColumnLoads() } });
            loads.UserLoadsCombination.Add(new Load { LimiteState = ELimiteStateNature.LifeLoads, qsur = 5, CollectionColumnLoads = new List<ColumnLoads> { new ColumnLoads() } });
            var general = new GeneralModel { DesignSettingModel = TemplateDesignSettings() };

            var combinations = Calc.CalcLoadsModel.CalcCombination(new WorkModel(new ElementModel(), issue, general), false);
            Load uls = combinations.First(l => l.LimiteState == ELimiteStateNature.ULS);
            Assert.Equal(18.75, uls.qsurLC, 9);
        }

        // A new issue's models are whole: they serialize (the load sets' imposed-load mode is a
        // valid value) and read back the same.
        [Fact]
        public void NewIssueSerializesAndReadsBackEqual()
        {
            var serializer = new XmlSerializer(typeof(IssueModel));
            var written = new StringWriter();
            serializer.Serialize(written, new IssueData().IssueModel);
            var read = (IssueModel)serializer.Deserialize(new StringReader(written.ToString()));
            var again = new StringWriter();
            serializer.Serialize(again, read);
            Assert.Equal(written.ToString(), again.ToString());
            Assert.Equal(ECriticalLoadCombinationsReinforcment.RFCriticalLoadCombinations, read.ReinforcementModel.CriticalLoadCombinations);
            Assert.NotNull(read.LoadsModel.DesignLoads.LoadsCombination);
        }
    }
}
