using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using resourcesGui;
using resourcesGui.Network;
using resourcesGui.WelvidexLicenseWizard;
using Welvidex.Protection.Managed;
using Xunit;

public class LicensingTests
{
    internal class Fallback : ITranslator
    {
        public string Translate(TranslatableStringIds stringId, string fallbackString = "") => fallbackString;
    }

    [Fact]
    public void ServerRemovedOnTheConnectPageStaysRemoved()
    {
        var flex = new FlexLicenseUtilityManagerCs();
        var cryptlex = new CryptlexLicenseUtilityManagerCs();
        cryptlex.RegisterFloatingServer("lic1", "", false, false, out _);
        cryptlex.RegisterFloatingServer("lic2", "", false, false, out _);
        // as the connect page builds it; Save's message boxes are WPF, so its forced pass is run
        var workflow = new FloatingServerWorkflow(new Fallback(), new IFloatingServerRepository[] { flex, cryptlex });
        FloatingServerManager manager = workflow.SelectedFloatingServerManager;
        manager.RemoveServerCommand.Execute(manager.Servers.First(s => s.Server == "lic1"));
        typeof(FloatingServerWorkflow).GetMethod("Apply", BindingFlags.NonPublic | BindingFlags.Instance, null, new[] { typeof(bool), typeof(List<string>).MakeByRefType() }, null)
            .Invoke(workflow, new object[] { false, null });
        Assert.Equal(new[] { "lic2" }, cryptlex.GetFloatingServers().Select(s => s.Server));
    }

    [Fact]
    public void WizardNamedUserActivationIsRefusedWithItsError()
    {
        ILicenseWrapperManager manager = new LicenseWrapperManagerCs("Welvidex EC7");
        string error = null;
        int errorId = 0;
        Assert.False(manager.ActivateNamedUserLicense(ref error, ref errorId));
        Assert.Equal(("Named-user sign-in is not configured.", (int)CryptlexActivationErrorIds.LA_E_NAMED_USER_AUTHENTICATION_FAILED), (error, errorId));
    }
}
