using System;
using System.IO;
using System.Linq;
using Welvidex.Protection.Managed;
using Xunit;

public class ManagersTests
{
    public ManagersTests() =>
        LicenseUtilityManagerCs.LastActivationFile = Path.Combine(Path.GetTempPath(), Guid.NewGuid() + ".txt");

    [Fact]
    public void NoManagerListsALicence()
    {
        Assert.Empty(new CryptlexLicenseUtilityManagerCs().GetAllActiveLicenses());
        Assert.Empty(new FlexLicenseUtilityManagerCs().GetAllActiveLicenses());
    }

    [Fact]
    public void ActivationIsRefusedAndTheKeyKeptForNextTime()
    {
        var manager = new CryptlexLicenseUtilityManagerCs();
        string error = null, key = null, serial = null;
        Assert.False(LicenseUtilityManagerCs.GetLastActivationKeyAndSerial(ref key, ref serial));
        Assert.False(manager.ActivateOnline("KEY-1", "SN-1", ref error));
        Assert.Equal("The licence activation was refused.", error);
        Assert.True(LicenseUtilityManagerCs.GetLastActivationKeyAndSerial(ref key, ref serial));
        Assert.Equal(("KEY-1", "SN-1"), (key, serial));
        Assert.False(manager.ActivateOffline(Path.Combine(Path.GetTempPath(), "absent.xml"), ref error));
        Assert.Equal("The response file was not found.", error);
        Assert.False(manager.CheckKey("KEY-1", true));
    }

    [Fact]
    public void EC7CheckoutIsRefused()
    {
        var info = new WelvidexInfo("EC7", "Welvidex EC7");
        info.SetSpecificInfo("EC7", (int)LanguageCode.fr);
        info.SetDemoASRPath(Path.GetTempPath());
        var wizard = new RecordingWizard();
        info.licenseWrapperManager = wizard;
        Assert.False(info.CheckOut("EC7", 7000, false));
        Assert.Equal(new[] { "EC7" }, wizard.Started);
    }

    // The wizard's window does not open under Mono (no WPF): its start is recorded instead.
    private class RecordingWizard : LicenseWrapperManagerCs
    {
        public readonly System.Collections.Generic.List<string> Started = new System.Collections.Generic.List<string>();
        public RecordingWizard() : base("Welvidex EC7") { }
        public override void StartWizard(string applicationVersion) => Started.Add(applicationVersion);
    }

    [Fact]
    public void DaysLeftAndExpiryComeFromTheDate()
    {
        var expired = new QlmLicenseDataCs { expiration = DateTime.Today.AddDays(-1) };
        Assert.Equal(-1, expired.GetDaysLeft());
        Assert.Equal(DateTime.Today.AddDays(-1), DateTime.Parse(expired.GetExpirationDate()));
        var lifetime = new CryptlexLicenseDataCs();
        Assert.Equal(CryptlexLicenseUtilityManagerCs.GetLifetimeDaysLeft(), lifetime.GetDaysLeft());
        Assert.Equal(string.Empty, lifetime.GetExpirationDate());
    }

    [Fact]
    public void FloatingServerIsSavedAndARefusedTestCheckoutReported()
    {
        var manager = new FlexLicenseUtilityManagerCs();
        Assert.False(manager.RegisterFloatingServer("127.0.0.1", "27000", false, true, out string error));
        Assert.Equal("No licence could be checked out.", error);
        Assert.Single(manager.GetFloatingServers());
        Assert.True(manager.RegisterFloatingServer("127.0.0.1", "27000", false, false, out _));
        Assert.Equal("27000", ((FlexeraFloatingServerDataCs)manager.GetFloatingServers().Single()).Port);
        Assert.True(manager.UnregisterFloatingServer("127.0.0.1", "27000"));
        Assert.Empty(manager.GetFloatingServers());
    }

    [Fact]
    public void NamedUserSignInNeedsConfiguration()
    {
        var manager = new CryptlexLicenseUtilityManagerCs();
        string error = null, user = null;
        Assert.False(manager.Authenticate(ref error));
        Assert.Equal("Named-user sign-in is not configured.", error);
        Assert.False(manager.IsAuthenticated());
        Assert.False(manager.GetExistingUser(ref user));
    }
}
