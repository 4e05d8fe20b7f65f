using System;
using System.Collections.Generic;
using System.Windows.Input;
using EC7.Models;
using EC7.Validations;
using EC7.ViewModels;
using Xunit;

namespace EC7.Tests
{
    // The view models that load under Mono. MainViewModel, SelectViewModel, LoadsViewModel,
    // ReinforcmentViewModel, GeometryDataViewModel and the project serializer hold WPF fields
    // (Visibility, FrameworkElement...), so their jobs are followed here from the model or the
    // command they hand on to.
    public class ViewModelTests
    {
        // Side menu: each entry opens its own section in the main view model (DrawCommand opens
        // the drawing parameters); the entries are always enabled; with no host they do nothing.
        [Fact]
        public void SideMenuEntriesOpenTheirSections()
        {
            var opened = new List<SelectionView>();
            var menu = new SideControlViewModel(opened.Add);
            var entries = new[]
            {
                (menu.Select, SelectionView.Selection), (menu.Geometry, SelectionView.Geometry),
                (menu.PilesLocation, SelectionView.PilesLocation), (menu.Loads, SelectionView.Loads),
                (menu.SoilParameters, SelectionView.SoilParameters), (menu.DisignParameters, SelectionView.DisignParameters),
                (menu.ReinforcementParameters, SelectionView.ReinforcementParameters), (menu.ULS, SelectionView.ULS),
                (menu.DrawCommand, SelectionView.DrawingParameters), (menu.SLS, SelectionView.SLS),
                (menu.Reinforcment, SelectionView.Reinforcment),
            };
            foreach (var (command, view) in entries)
            {
                Assert.True(command.CanExecute(null));
                command.Execute(null);
                Assert.Equal(view, opened[opened.Count - 1]);
            }
            Assert.Equal(entries.Length, opened.Count);
            new SideControlViewModel(null).Loads.Execute(null);
        }

        // Foundation type: the choice is kept on the geometry model as footing, connection and
        // column kinds (and the pile count for pile caps); switching from shape to shape, as the
        // selection screen does, each shape reads back as chosen.
        [Fact]
        public void FoundationTypeSwitchKeepsEveryShape()
        {
            var geometry = new GeometryModel();
            var shapes = new[]
            {
                SelectionTypes.PileCap3, SelectionTypes.PadOne, SelectionTypes.StepPadOne, SelectionTypes.TrapezPadOne,
                SelectionTypes.PadTwo, SelectionTypes.StepPadTwo, SelectionTypes.TrapezPadTwo, SelectionTypes.CircPadOne,
                SelectionTypes.Strip, SelectionTypes.PileCapSimple, SelectionTypes.StepStrip, SelectionTypes.TrapezStrip,
                SelectionTypes.PileCapPermuted, SelectionTypes.StepPadTwo,
            };
            foreach (var shape in shapes)
            {
                geometry.SelectionType = shape;
                Assert.Equal(shape, geometry.SelectionType);
            }
            geometry.SelectionType = SelectionTypes.PileCap3;
            Assert.Equal(EFoundationType.PileCap, geometry.eFoundationType);
            Assert.Equal(3, geometry.NumberOfPiles);
            geometry.SelectionType = SelectionTypes.TrapezStrip;
            Assert.Equal(EConnectionType.Strip, geometry.eConnectionType);
            Assert.Equal(EFoundationType.Trapezoidal, geometry.eFoundationType);
        }

        // Input validation: a view model registers a rule per page and input; the typed text is
        // checked against it. A number the rule refuses gets its message; an accepted number, text
        // that is no number, an input without a rule, and a rule that throws all pass; a page's
        // newer rule for an input replaces the older one.
        [Fact]
        public void InputRulesCheckTypedNumbers()
        {
            ActionRule.CreateRule("testPage", "B", (rule, v) => v > 0 ? string.Empty : "B must be positive");
            Assert.Equal("B must be positive", CustomRuleBase.CheckValue("testPage", "B", "-1"));
            Assert.Equal(string.Empty, CustomRuleBase.CheckValue("testPage", "B", "2"));
            Assert.Equal(string.Empty, CustomRuleBase.CheckValue("testPage", "B", "abc"));
            Assert.Equal(string.Empty, CustomRuleBase.CheckValue("otherPage", "B", "-1"));
            ActionRule.CreateRule("testPage", "B", (rule, v) => v > 5 ? "B too large" : string.Empty);
            Assert.Equal(string.Empty, CustomRuleBase.CheckValue("testPage", "B", "-1"));
            Assert.Equal("B too large", CustomRuleBase.CheckValue("testPage", "B", "6"));
            ActionRule.CreateRule("testPage", "L", (rule, v) => throw new InvalidOperationException());
            Assert.Equal(string.Empty, CustomRuleBase.CheckValue("testPage", "L", "1"));
        }

        // Import from Robot, cancelled: nothing is imported and no loads reach the table; the
        // loads view learns the import ended before the window is asked to close.
        [Fact]
        public void CancelledImportBringsNoLoads()
        {
            var dialog = new ImportDesignLoadsFromARSAVM { IsDesignLoad = true };
            var events = new List<string>();
            dialog.PutImportedLoadToTabel += (s, e) => events.Add("table");
            dialog.ImportWindowClosed += (s, e) => events.Add("ended");
            dialog.RequestClose += (s, e) => events.Add("close");
            dialog.Cancel_Click.Execute(null);
            Assert.Equal(new[] { "ended", "close" }, events);
            Assert.Null(dialog.ImportedDesignLoadCollectionFromARSA);
        }
    }
}
