using System.Linq;
using GeoRobot;
using RobotGeo.ViewModel;
using RobotOM;
using Xunit;

namespace GeoRobot.Tests
{
    // The Robot stand-in, RobotGeoManager and RobotGeoData are one per process, so every test that
    // uses them sits in this class and they run one after another.
    public class RobotLinkTests
    {
        private static RobotApplication NewRobot(int visible = 1)
        {
            var robot = new RobotApplication { Visible = visible };
            robot.Project.New(IRobotProjectType.I_PT_FRAME_3D);
            return robot;
        }

        private static void AddSection(RobotStructure s, string name, IRobotBarSectionShapeType shape, double diameter)
        {
            var label = s.Labels.Create(IRobotLabelType.I_LT_BAR_SECTION, name);
            var data = (RobotBarSectionData)label.Data;
            data.ShapeType = shape;
            data.Concrete.SetValue(IRobotBarSectionConcreteDataValue.I_BSCDV_COL_DE, diameter);
            data.SetValue(IRobotBarSectionDataValue.I_BSDV_D, diameter);
            s.Labels.Store(label);
        }

        private static void AddBar(RobotStructure s, int bar, double x, double y, double length, double dx = 0,
            IRobotObjectStructuralType type = IRobotObjectStructuralType.I_OST_COLUMN, string section = "C60")
        {
            int top = s.Nodes.FreeNumber;
            s.Nodes.Create(top, x, y, 0);
            int bottom = s.Nodes.FreeNumber;
            s.Nodes.Create(bottom, x + dx, y, -length);
            s.Bars.Create(bar, top, bottom);
            var robotBar = (RobotBar)s.Bars.Get(bar);
            robotBar.StructuralType = type;
            robotBar.SetLabel(IRobotLabelType.I_LT_BAR_SECTION, section);
            s.Selections.Get(IRobotObjectType.I_OT_BAR).AddOne(bar);
        }

        // Four columns in a 3 m x 2 m grid and one beam, all selected.
        private static RobotStructure GridOfPiles(RobotApplication robot)
        {
            var s = robot.Project.Structure;
            AddSection(s, "C60", IRobotBarSectionShapeType.I_BSST_CONCRETE_CIRCLE, 0.6);
            AddBar(s, 1, 0, 0, 10);
            AddBar(s, 2, 3, 0, 10);
            AddBar(s, 3, 0, 2, 10);
            AddBar(s, 4, 3, 2, 10);
            AddBar(s, 5, 0, 0, 3, type: IRobotObjectStructuralType.I_OST_BEAM);
            return s;
        }

        [Fact]
        public void UnitsAndLanguageAreReadFromRobot()
        {
            var robot = NewRobot();
            robot.Project.Preferences.Units.Set(IRobotUnitType.I_UT_FORCE, "MN", 4, 1e6);
            robot.Kernel.Preferences.SetLanguage(IRobotLanguage.I_L_REGIONAL, 48);
            robot.Kernel.Preferences.SetLanguage(IRobotLanguage.I_L_WORK, 44);

            var geo = RobotGeoManager.GetNewThis;
            RobotGeoUnit units = geo.GetUnits();

            Assert.True(units.IsUnits);
            Assert.Equal("MN", units.Force.Name);
            Assert.Equal(1e6, units.Force.Coeff);
            Assert.Equal(2, units.Force.Precision); // force always shows two digits
            Assert.Equal(0.01, units.SectionDimension.Coeff);
            Assert.Equal("es-ES", geo.GetLanguageAsCultureName(RobotGeoManager.LanguageEnum.RegionalSettings));
            Assert.Equal("en-GB", geo.GetLanguageAsCultureName(RobotGeoManager.LanguageEnum.WorkingLanguage));
            Assert.Equal("en-GB", geo.GetLanguageAsCultureName(RobotGeoManager.LanguageEnum.PrintoutLanguage));
            geo.GetStaticUnits();
            Assert.True(RobotGeoStaticUnit.IsUnits);
            Assert.Equal("MN", RobotGeoStaticUnit.Force.Name);
        }

        [Fact]
        public void HiddenRobotIsNotConnectedUntilLaunched()
        {
            var robot = NewRobot(visible: 0);
            robot.Project.Structure.Nodes.Create(1, 0, 0, 0);

            var geo = RobotGeoManager.GetNewThis;
            Assert.False(geo.IsRobotConnected);
            Assert.False(RobotGeoData.GetThis.IsActiveRobot);
            Assert.False(geo.GetUnits().IsUnits);
            Assert.Equal(-1, geo.SetSupport(1, 0, 0, 0, 1, 1, 1, 0, 0, 0, 0, 0, 0));
            Assert.Equal(1, robot.Project.Structure.Nodes.GetAll().Count);

            // Launching shows the hidden program and starts a new 2D frame project.
            var launched = RobotConnection.Connection(true);
            Assert.Equal(1, launched.Visible);
            Assert.Equal(IRobotProjectType.I_PT_FRAME_2D, launched.Project.Type);
            Assert.Equal(0, launched.Project.Structure.Nodes.GetAll().Count);
            Assert.True(RobotGeoManager.GetNewThis.IsRobotConnected);

            // Launching again, now that the program is shown, keeps its open model.
            launched.Project.Structure.Nodes.Create(1, 0, 0, 0);
            Assert.Equal(1, RobotConnection.GetStructure(true).Nodes.GetAll().Count);
        }

        [Fact]
        public void SelectedColumnsBecomePilesWithTheirSections()
        {
            GridOfPiles(NewRobot());
            var geo = RobotGeoManager.GetNewThis;

            geo.SetToRobotGeoData();
            var data = RobotGeoData.GetThis;

            Assert.True(data.IsSelectedData);
            Assert.Equal(new[] { 1, 2, 3, 4 }, data.Piles.Select(p => p.Id).OrderBy(i => i));
            RobotGeoSection section = data.Piles[0].CrossSection;
            Assert.True(section.IsRound);
            Assert.Equal(0.6, section.Width);
            Assert.Equal(0.6, section.Height);
            Assert.True(section.IsCorrectSectionForCalculationPile());
            Assert.Equal(10, data.Piles[0].Length());

            Assert.True(geo.PrepareToSelectePile());
            Assert.Equal(2, data.RowByXCount);
            Assert.Equal(2, data.RowByYCount);
            // Sorted by Y then X: the first pile is at (0, 0), 2 m below its upper and 3 m left of
            // its right neighbour.
            RobotGeoPile first = data.Piles[0];
            Assert.Equal(1, first.Id);
            Assert.Equal(2, first.R11);
            Assert.Equal(0, first.R12);
            Assert.Equal(0, first.R21);
            Assert.Equal(3, first.R22);

            geo.SetSelectionPile(3);
            Assert.True(data.Piles[3].IsSelectedForCalculation);
            geo.DeSelectedUserBars();
            Assert.Equal(0, geo.RobotGeoAplication.Project.Structure.Selections.Get(IRobotObjectType.I_OT_BAR).Count);
        }

        [Fact]
        public void UnevenOrSteepPilesAreRejected()
        {
            var robot = NewRobot();
            var s = robot.Project.Structure;
            AddSection(s, "C60", IRobotBarSectionShapeType.I_BSST_CONCRETE_CIRCLE, 0.6);
            AddBar(s, 1, 0, 0, 10);
            AddBar(s, 2, 3, 0, 12);
            var geo = RobotGeoManager.GetNewThis;
            geo.SetToRobotGeoData();
            Assert.False(geo.PrepareToSelectePile());

            // A pile 4 m deep over 10 m of length is too steep and loses its selection.
            robot.Project.New(IRobotProjectType.I_PT_FRAME_3D);
            s = robot.Project.Structure;
            AddSection(s, "C60", IRobotBarSectionShapeType.I_BSST_CONCRETE_CIRCLE, 0.6);
            AddBar(s, 1, 0, 0, 4, dx: System.Math.Sqrt(84));
            geo = RobotGeoManager.GetNewThis;
            geo.SetToRobotGeoData();
            Assert.True(geo.PrepareToSelectePile());
            geo.SetSelectionPile(0);
            geo.UnselectPileIfSlopeIsTooLarge();
            Assert.False(RobotGeoData.GetThis.Piles[0].IsSelectedForCalculation);
        }

        [Fact]
        public void PilesOffAWholeGridAreRejected()
        {
            var s = NewRobot().Project.Structure;
            AddSection(s, "C60", IRobotBarSectionShapeType.I_BSST_CONCRETE_CIRCLE, 0.6);
            AddBar(s, 1, 0, 0, 10);
            AddBar(s, 2, 3, 2, 10);
            var geo = RobotGeoManager.GetNewThis;
            geo.SetToRobotGeoData();
            Assert.False(geo.PrepareToSelectePile());
        }

        [Fact]
        public void SectionShapesGiveThePileSizes()
        {
            var s = NewRobot().Project.Structure;
            var label = s.Labels.Create(IRobotLabelType.I_LT_BAR_SECTION, "R");
            var data = (RobotBarSectionData)label.Data;
            data.ShapeType = IRobotBarSectionShapeType.I_BSST_CONCRETE_RECTANGLE;
            data.Concrete.SetValue(IRobotBarSectionConcreteDataValue.I_BSCDV_COL_B, 0.4);
            data.Concrete.SetValue(IRobotBarSectionConcreteDataValue.I_BSCDV_COL_H, 0.5);
            data.SetValue(IRobotBarSectionDataValue.I_BSDV_IZ, 7);
            s.Labels.Store(label);
            label = s.Labels.Create(IRobotLabelType.I_LT_BAR_SECTION, "U");
            data = (RobotBarSectionData)label.Data;
            data.ShapeType = IRobotBarSectionShapeType.I_BSST_USER_BOX;
            data.CreateNonstd();
            data.GetNonstd(1).SetValue(IRobotBarSectionNonstdDataValue.I_BSNDV_BOX_H, 0.3);
            s.Labels.Store(label);
            AddBar(s, 1, 0, 0, 10, section: "R");
            AddBar(s, 2, 1, 0, 10, section: "U");

            var rectangle = SelectedBarSection.GetParameters((IRobotBar)s.Bars.Get(1));
            Assert.False(rectangle.IsRound);
            Assert.Equal(0.4, rectangle.Width);
            Assert.Equal(0.5, rectangle.Height);
            Assert.Equal(7, rectangle.Ix);
            // A non-standard box without B is a round section of diameter H.
            var box = SelectedBarSection.GetParameters((IRobotBar)s.Bars.Get(2));
            Assert.True(box.IsRound);
            Assert.Equal(0.3, box.Height);
            Assert.False(new RobotGeoSection(false, 0.4, 0, 0, null).IsCorrectSectionForCalculationPile());
        }

        [Fact]
        public void SendingAPileCreatesTheSupportNodeAndItsStiffnesses()
        {
            var s = GridOfPiles(NewRobot());
            var geo = RobotGeoManager.GetNewThis;
            geo.SetToRobotGeoData();
            RobotGeoPile pile = RobotGeoData.GetThis.Piles.First(p => p.Id == 1);

            // The options chosen in the send popup travel as RobotPileK.
            var options = new RobotPileK(true, false, true, false, true, false, true, false);
            var copy = new RobotPileK();
            Assert.False(copy.ConvertFromBoolTable(new bool[7]));
            Assert.True(copy.ConvertFromBoolTable(options.ConvertToBoolTable));
            Assert.Equal(options, copy);

            int node = geo.SetSupport(pile, 0.5, copy.kx ? 100 : 0, copy.kt ? 200 : 0, 300, 1, 0, 1, 0.1, 0.2, 0.3);
            var created = (IRobotNode)s.Nodes.Get(node);
            Assert.Equal(0.5, created.Z);
            var support = (IRobotNodeSupportData)created.GetLabel(IRobotLabelType.I_LT_NODE_SUPPORT).Data;
            Assert.Equal(new double[] { 100, 0, 300, 1, 0, 1 }, new[] { support.KX, support.KY, support.KZ, support.HX, support.HY, support.HZ });
            Assert.Equal(0.3, support.Gamma);
            Assert.Equal(0, support.UZ);

            geo.SetHorizontalSupport(pile, 42);
            var bottom = (IRobotNode)s.Nodes.Get(pile.GetBottomNode.Id);
            Assert.Equal(42, ((IRobotNodeSupportData)bottom.GetLabel(IRobotLabelType.I_LT_NODE_SUPPORT).Data).KZ);

            geo.CopySupport(node, 1, 0, 0);
            var copied = (IRobotNode)s.Nodes.GetAll().Get(s.Nodes.GetAll().Count);
            Assert.Equal(new[] { 1, 0, 0.5 }, new[] { copied.X, copied.Y, copied.Z });
            Assert.NotEqual(0, copied.HasLabel(IRobotLabelType.I_LT_NODE_SUPPORT));

            // Deleting the supports of the bar clears its end nodes and drops nodes on the pile.
            s.Nodes.Create(50, 0, 0, -5);
            geo.DeleteSupport(1);
            Assert.Equal(0, bottom.HasLabel(IRobotLabelType.I_LT_NODE_SUPPORT));
            Assert.Null(s.Nodes.Get(50));
            Assert.NotNull(s.Nodes.Get(node));
        }

        [Fact]
        public void ReactionsAreReadPerCaseThroughTheManager()
        {
            var robot = NewRobot();
            var s = robot.Project.Structure;
            s.Nodes.Create(7, 1, 2, 0);
            s.Selections.Get(IRobotObjectType.I_OT_NODE).AddOne(7);
            s.Cases.Create(1, "G", IRobotCaseType.I_CT_SIMPLE, IRobotCaseNature.I_CN_PERMANENT);
            s.Cases.Create(2, "Q", IRobotCaseType.I_CT_SIMPLE, IRobotCaseNature.I_CN_EXPLOATATION);
            s.Results.Nodes.Reactions.Set(7, 1, 1, new RobotReactionData(1, 2, 300, 4, 5));
            s.Results.Nodes.Reactions.Set(7, 2, 1, new RobotReactionData(0, 0, 120, 0, 0));
            RobotGeoManager.GetNewThis.Dispose();

            // As the reaction import of EC7 reads them.
            var fz = new System.Collections.Generic.List<double>();
            using (var geo = RobotGeoManager.GetThis)
            {
                IRobotApplication app = geo.RobotGeoAplication;
                Assert.True(app.Project.Structure.IsCalcModelGenerated);
                RobotSelection selection = app.Project.Structure.Selections.Get(IRobotObjectType.I_OT_NODE);
                var node = app.Project.Structure.Nodes.Get(selection.Get(1)) as IRobotNode;
                IRobotCaseCollection cases = app.Project.Structure.Cases.GetAll();
                for (int i = 1; i <= cases.Count; i++)
                {
                    var robotCase = (IRobotCase)cases.Get(i);
                    Assert.Equal(1, app.Project.Structure.Cases.GetCmpntCount(robotCase.Number));
                    fz.Add(app.Project.Structure.Results.Nodes.Reactions.ValueEx(node.Number, robotCase.Number).FZ);
                }
            }
            Assert.Equal(new double[] { 300, 120 }, fz);

            // Disposing drops the shared connection; a manager made by EC7 connects on its own.
            using (var geo = new RobotGeoManager())
                Assert.True(geo.IsRobotConnected);
        }
    }
}
