using System.IO;
using System.Xml.Serialization;
using BraveRex.Data;
using EC7.Data;
using EC7.Models;
using EC7.ViewModels;
using Xunit;

namespace EC7.Tests
{
    // A project is made and saved. The template holds <Element />, so a new
    // project's element is a new ElementData over a new ElementModel; the project's serializer writes
    // its types by name, and 0 is none of theirs. The element's icons are WPF styles: under Mono only
    // its soil model is written here, as the serializer writes it.
    public class ProjectTests
    {
        // A new element is made and renamed by the user (its name is remembered for its type), and
        // stored as the project stores it (UpdateIssue's XML clone, the serializer's element part).
        [LimitStateVerdictTests.NeedsWpfFact]
        public void NewElementIsNamedAndStored()
        {
            var element = new ElementData();
            element.Name = "F1";
            ElementData stored = DeepCloner.XMLClone(element);
            Assert.Equal("F1", stored?.Name);
            Assert.Equal(SelectionTypes.PadOne, stored.ElementModel.FoundationModel.SelectionType);
        }

        // New reads the template and trims its approaches to two (the template and the
        // materials put where the program reads them, as the setup step does; the project made as
        // the start makes it, on an STA thread as WPF pages need); the project then reads as
        // unmodified, so closing, New or Open asks to save nothing.
        [LimitStateVerdictTests.NeedsWpfFact]
        public void NewProjectReadsAsUnmodifiedAfterItsApproachesAreTrimmed()
        {
            foreach (var (type, file) in new[] { (BraveRex.Workspace.SubFolderType.Projects, "Empty.ECp"), (BraveRex.Workspace.SubFolderType.Materials, "en-US/Materials_Eurocode.db3") })
            {
                string target = Path.Combine(BraveRex.Workspace.GetDataFolder(type), file);
                Directory.CreateDirectory(Path.GetDirectoryName(target));
                File.Copy(Path.Combine(System.AppDomain.CurrentDomain.BaseDirectory, type.ToString(), file), target, true);
            }
            System.Exception error = null;
            var thread = new System.Threading.Thread(() =>
            {
                try
                {
                    var project = App.mainProject = new BraveRex.Serialize.ProjectSerializer<ProjectData, GeneralData, ElementData, IssueData>(App.ProgExt, App.ProgDesc, new EC7.Serialize.EC7DeserializationReactor());
                    App.ReportFactory.CalcNotePage = new BraveRex.Reporting.CalculationNotePage();
                    // Outside EC7's own process the note page takes the project from the main window.
                    (System.Windows.Application.Current ?? new System.Windows.Application()).MainWindow = new System.Windows.Window { DataContext = project.Data };
                    ((CommonData)project.Data).ReportFactory = App.ReportFactory;
                    project.IsModified = false;
                    new MainViewModel(project).New(App.ProjectTemplateName);
                    Assert.True(project.IsNewlyCreated);
                    Assert.Equal(2, project.Data.General.GeneralModel.DesignSettingsDialogModel.ApproachList.Count);
                    Assert.False(project.IsModified);
                }
                catch (System.Exception e) { error = e; }
            });
            thread.SetApartmentState(System.Threading.ApartmentState.STA);
            thread.Start();
            thread.Join();
            if (error != null) throw error;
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
