using System.Collections.Generic;
using System.Linq;
using resourcesGui;
using resourcesGui.Network;
using resourcesGui.WelvidexLicenseWizard;
using Xunit;

namespace resourcesGui.Tests
{
    public class WizardTests
    {
        private class Repositories : FloatingServerRepositoryProvider
        {
            private IFloatingServerRepository Make(LicenseSystem system) => new FloatingServerRepositoryHelper(system, () => Enumerable.Empty<IFloatingServerData>(),
                (string s, string p, bool o, bool t, out string e) => { e = "refused"; return false; }, (s, p) => true);
            public IFloatingServerRepository GetNetworkFlexeraServersManager() => Make(LicenseSystem.Flex);
            public IFloatingServerRepository GetNetworkCryptlexServersManager() => Make(LicenseSystem.Cryptlex);
        }

        private class Translator : ITranslator
        {
            public string Translate(TranslatableStringIds stringId, string fallbackString = "") => fallbackString;
        }

        // LicenseWizardData does not load under Mono (its fields are of PresentationCore and
        // DispatcherTimer types), so the floating-server workflow is built as the wizard builds it.
        [Fact]
        public void ServersAreValidatedAndDuplicatesFound()
        {
            var repositories = new Repositories();
            var workflow = new FloatingServerWorkflow(new Translator(), new[] { repositories.GetNetworkFlexeraServersManager(), repositories.GetNetworkCryptlexServersManager() });
            Assert.Equal(LicenseSystem.Cryptlex, workflow.SelectedFloatingServerManager.LicenseSystem);
            FloatingServerManager flex = workflow.FloatingServerManagers.Single(m => m.LicenseSystem == LicenseSystem.Flex);
            flex.AddServerCommand.Execute(null);
            var server = (ServerPortData)flex.Servers[0];
            Assert.False(flex.IsValid());
            server.Server = "lic1";
            Assert.True(flex.IsValid());
            Assert.Equal("27000@lic1", server.GetFormattedServer());
            server.Port = "27;0";
            Assert.False(flex.IsValid());
            server.Port = "27000";
            flex.AddServerCommand.Execute(null);
            ((ServerPortData)flex.Servers[1]).Server = "lic1";
            Assert.True(flex.IsAnyDuplicate());
        }
    }
}
