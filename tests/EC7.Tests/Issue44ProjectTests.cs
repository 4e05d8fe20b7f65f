using System.IO;
using System.Xml.Serialization;
using BraveRex.Data;
using EC7.Data;
using EC7.Models;
using EC7.ViewModels;
using Xunit;

namespace EC7.Tests
{
    // Issue 44, points 1 and 2: a project is made and saved. The template holds <Element />, so a new
    // project's element is a new ElementData over a new ElementModel; the project's serializer writes
    // its types by name, and 0 is none of theirs. The element's icons are WPF styles: under Mono only
    // its soil model is written here, as the serializer writes it.
    public class Issue44ProjectTests
    {
        // A new element is made and renamed by the user (its name is remembered for its type), and
        // stored as the project stores it (UpdateIssue's XML clone, the serializer's element part).
        [Issue41LimitStateTests.NeedsWpfFact]
        public void NewElementIsNamedAndStored()
        {
            var element = new ElementData();
            element.Name = "F1";
            ElementData stored = DeepCloner.XMLClone(element);
            Assert.Equal("F1", stored?.Name);
            Assert.Equal(SelectionTypes.PadOne, stored.ElementModel.FoundationModel.SelectionType);
        }

        // Issue 47 (2): New reads the template (put where the program reads it, as the setup step
        // does) and trims its approaches to two; the project then reads as unmodified, so closing,
        // New or Open asks to save nothing.
        [Issue41LimitStateTests.NeedsWpfFact]
        public void NewProjectReadsAsUnmodifiedAfterItsApproachesAreTrimmed()
        {
            string folder = BraveRex.Workspace.GetDataFolder(BraveRex.Workspace.SubFolderType.Projects);
            Directory.CreateDirectory(folder);
            File.Copy(Path.Combine(System.AppDomain.CurrentDomain.BaseDirectory, "Projects", "Empty.ECp"), Path.Combine(folder, "Empty.ECp"), true);
            var project = new BraveRex.Serialize.ProjectSerializer<ProjectData, GeneralData, ElementData, IssueData>(App.ProgExt, App.ProgDesc, new EC7.Serialize.EC7DeserializationReactor());
            new MainViewModel(project).New(App.ProjectTemplateName);
            Assert.True(project.IsNewlyCreated);
            Assert.Equal(2, project.Data.General.GeneralModel.DesignSettingsDialogModel.ApproachList.Count);
            Assert.False(project.IsModified);
        }

        // A new element's soil is written and read back with the soil page's first choices.
        [Fact]
        public void NewElementSoilIsWrittenAndReadBack()
        {
            var serializer = new XmlSerializer(typeof(SoilModel));
            var written = new StringWriter();
            serializer.Serialize(written, new ElementModel().SoilModel);
            var read = (SoilModel)serializer.Deserialize(new StringReader(written.ToString()));
            Assert.Equal(ESettlementType.LessYear, read.eSettlementType);
            Assert.Equal(ECastType.CastInSitu, read.eCastType);
        }
    }
}
