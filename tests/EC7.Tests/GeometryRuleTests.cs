using System.Collections.Generic;
using EC7.Validations;
using EC7.ViewModels;
using Xunit;

namespace EC7.Tests
{
    public class GeometryRuleTests
    {
        public class Pad { public double B { get; set; } public double hc { get; set; } }
        public class Combined
        {
            public SelectionTypes selectionType { get; set; }
            public double Br { get; set; } public double hf { get; set; } public double Dn { get; set; } public double hcn { get; set; }
        }

        // The rule set picks the rules of the model's footing kind that name the edited key: the
        // loaded area must stay inside the footing (Br/2 - |Dn| - hcn/2 >= 0).
        [Fact]
        public void GeometryRulesRefuseALoadAreaOutsideTheFooting()
        {
            var m = new Combined { selectionType = SelectionTypes.CombinedFooting, Br = 2.0, hf = 3.0, Dn = 0.1, hcn = 0.8 };
            Assert.Equal(string.Empty, EC7GeometryRules.Check(m, "Dn", 0.6));
            Assert.NotEqual(string.Empty, EC7GeometryRules.Check(m, "Dn", -0.7));
            m.selectionType = SelectionTypes.PadOne;
            Assert.Equal(string.Empty, EC7GeometryRules.Check(m, "Dn", -0.7));
        }

        // A geometry rule reads the other keys from the model, puts the typed value in place of
        // its own key, and reports its message only when the formula fails; a key the model lacks
        // lets the rule pass.
        [Fact]
        public void RuleReportsOnlyWhenTheFormulaFails()
        {
            var rule = new EC7Rule(SelectionTypes.PadOne, new List<string> { "B", "hc" },
                v => v["B"] >= v["hc"], "column wider than pad", RuleEC7MsgType.TopPartNotBig);
            var pad = new Pad { B = 2.0, hc = 0.5 };
            Assert.Equal(string.Empty, rule.Check(pad, "hc", 1.5));
            Assert.Contains("column wider than pad", rule.Check(pad, "hc", 2.5));
            var other = new EC7Rule(SelectionTypes.PadOne, new List<string> { "B", "Lc" },
                v => false, "never", RuleEC7MsgType.TopPartNotBig);
            Assert.Equal(string.Empty, other.Check(pad, "B", 1.0));
        }
    }
}
