using System.Collections.Generic;
using System.Collections.Specialized;
using System.Linq;
using System.Reflection;
using System.Runtime.Serialization;
using LicenceServers;
using resourcesGui;
using resourcesGui.Network;
using resourcesGui.WelvidexLicenseWizard;
using Welvidex.Protection.Managed;
using Xunit;

// LicenseWizardData and UserInfoCs's constructor do not load under Mono (PresentationCore fields):
// the wizard's steps are taken here as it takes them, over the manager EC7's start gives it.
public class LicenseWizardTests
{
    [Fact]
    public void DeclinedForceSaveKeepsTheSavedServers()
    {
        var cryptlex = new CryptlexLicenseUtilityManagerCs();
        cryptlex.RegisterFloatingServer("saved1", "", false, false, out _);
        var workflow = new FloatingServerWorkflow(new LicensingTests.Fallback(), new IFloatingServerRepository[] { new FlexLicenseUtilityManagerCs(), cryptlex });
        FloatingServerManager manager = workflow.SelectedFloatingServerManager;
        manager.AddServerCommand.Execute(null);
        manager.Servers.Last().Server = "new2";
        // Save's first pass; its message boxes are WPF, and No to "force save" ends Save there
        Assert.False((bool)typeof(FloatingServerWorkflow).GetMethod("Apply", BindingFlags.NonPublic | BindingFlags.Instance, null, new[] { typeof(bool), typeof(List<string>).MakeByRefType() }, null)
            .Invoke(workflow, new object[] { true, null }));
        Assert.Equal(new[] { "saved1", "new2" }, cryptlex.GetFloatingServers().Select(s => s.Server));
        Assert.Equal("No licence could be checked out.", manager.Servers.Last().ConnectionError);
    }

    [Fact]
    public void WithNoLicenceTheWizardStartsOnTheLicenceTypePage()
    {
        // The wizard starts on the expiration page when 0 <= token 14 <= the close-to-expiration days (LicenseWizardData.cs:146, 160).
        ILicenseWrapperManager manager = new LicenseWrapperManagerCs("Welvidex EC7");
        Assert.True(int.Parse(manager.GetToken(14)) > manager.GetCloseToExpirationDays());
    }

    [Fact]
    public void TrialRequestFromTheWizardReachesTheRefusingTrialServer()
    {
        using (var server = new RefusingServer())
        {
            ILicenseWrapperManager manager = new LicenseWrapperManagerCs("Welvidex EC7", new NameValueCollection { { "Trial.BaseUrl", server.BaseUrl } });
            Assert.True(manager.IsTrialAllowed());
            List<CountryDataCs> countries = null;
            Assert.True(manager.GetCountries(ref countries));
            var form = (UserInfoCs)FormatterServices.GetUninitializedObject(typeof(UserInfoCs));
            form.SelectedCountry = countries.Single(country => country.Abbreviation == "FR");
            (form.Name, form.Surname, form.EMail, form.Phone, form.Company) = ("Ann", "Lee", "ann@example.com", "0100", "Ann Lee SA");
            Assert.True(form.Validate());
            form.IsTrial = true;
            Assert.False(manager.SendTrialCode(form));
            Assert.Equal(new[] { "/RequestTrial" }, server.Requests);
        }
    }
}
