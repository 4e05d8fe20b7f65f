using System;
using System.Collections.Generic;
using System.Globalization;
using System.Threading;
using System.Windows.Documents;
using BaseConnectionModule.ReportEngine;
using BIMCommonUtils.ReportingServices;
using EC7.Common.Forces;
using EC7.Common.Validators;
using Xunit;

namespace EC7.Common.Tests
{
    // ReportParser works on a WPF FlowDocument and ForcesValidatorRule is a WPF ValidationRule:
    // PresentationFramework is absent under Mono, so these run where WPF does.
    public sealed class NeedsWpfFact : FactAttribute
    {
        public NeedsWpfFact() { if (Type.GetType("Mono.Runtime") != null) Skip = "needs PresentationFramework, absent under Mono"; }
    }

    public class ReportEngineTests
    {
        class TemplateParser : ReportParser
        {
            public Run Load(string text)
            {
                var run = new Run(text);
                document.Blocks.Add(new Paragraph(run));
                AnalizeDocument(new List<string>());
                return run;
            }
        }

        static void OnSta(Action action)
        {
            Exception error = null;
            var thread = new Thread(() => { try { action(); } catch (Exception e) { error = e; } });
            thread.SetApartmentState(ApartmentState.STA);
            thread.Start();
            thread.Join();
            if (error != null) throw error;
        }

        [NeedsWpfFact]
        public void Parser_fills_the_template_markers_with_the_values_set()
        {
            OnSta(() =>
            {
                var parser = new TemplateParser();
                var run = parser.Load("N = ${N} kN, V = ${V} kN");
                IParserParameters parameters = parser;
                parameters["${N}"] = "12.5";
                parameters["${V}"] = "3";
                parser.ProcessTemplate();
                Assert.Equal("N = 12.5 kN, V = 3 kN", run.Text);
            });
        }

        [NeedsWpfFact]
        public void Forces_rule_refuses_a_zero_when_every_other_force_is_zero()
        {
            var forces = new InternalForces();
            var rule = new ForcesValidatorRule { ExcludeProperty = "MxForce" };
            rule.SetInternalForces(forces);
            Assert.False(rule.Validate("0", CultureInfo.InvariantCulture).IsValid);
            Assert.True(rule.Validate("4", CultureInfo.InvariantCulture).IsValid);
            forces.MxForce = 7;
            rule.ExcludeProperty = "NForce";
            Assert.True(rule.Validate("0", CultureInfo.InvariantCulture).IsValid);
        }
    }
}
