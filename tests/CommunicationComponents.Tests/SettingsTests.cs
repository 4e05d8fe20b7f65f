using System.IO;
using CommonComponentsEC7.Configuration;
using CommonControls.Configuration;
using CommunicationComponents.Configuration;
using CommunicationComponents.Configuration.CommonLicenseSettings;
using Xunit;

// UpdatesHelper holds a static WPFHost<ContactControl> field, so Mono cannot load that class
// (PresentationCore): the update check is not reached from here.
public class SettingsTests
{
    [Fact]
    public void Ec7ComponentSettingsAreSavedAndReloadedAndFallBackToDefaults()
    {
        var s = Settings.Instance();
        s.UpdatesAddress = "http://127.0.0.1:1/u/{0}/{1}";
        s.Save();
        s.UpdatesAddress = null;
        s.ReLoad();
        Assert.Equal("http://127.0.0.1:1/u/{0}/{1}", s.UpdatesAddress);

        File.Delete(s.GetConfPath());
        s.ReLoad();
        Assert.Equal("http://127.0.0.1/ec7/updates/{0}/{1}", s.UpdatesAddress);
    }

    // As the licence-mode dialog saves: OK writes the mode only, the network Apply the address only.
    [Fact]
    public void LicenceModeChoiceIsSavedAloneAndReadBack()
    {
        File.Delete(LicenceSettings.Conf);
        ICommonLicenseSettings s = new LicenceSettings { ProtMode = ProtectionMode.DongleMode, ServerAddress = "127.0.0.1" };
        s.SaveMemberOnly(() => s.ProtMode);
        var read = new LicenceSettings();
        Assert.Equal(ProtectionMode.DongleMode, read.ProtMode);
        Assert.Null(read.ServerAddress);

        s.SaveMemberOnly(() => s.ServerAddress);
        read = new LicenceSettings();
        Assert.Equal("127.0.0.1", read.ServerAddress);
        Assert.Equal(ProtectionMode.DongleMode, read.ProtMode);
    }

    private class LicenceSettings : CommonAppSettings, ICommonLicenseSettings
    {
        public static readonly string Conf = Path.Combine(Path.GetTempPath(), "LicenceModeTest.config");
        public override string GetConfPath() => Conf;
        public ProtectionMode ProtMode { get; set; }
        public string ServerAddress { get; set; }
        public string LicenseFolder => null;
        public string LicenseFilename => null;
        public string TrialLicenseFolder => null;
        public string TrialLicenseFilename => null;
        public string TrialLicenseOrderNumber => null;
        public string RegisterTrialAddress => null;
        public string ActivateTrialAddress => null;
        public string ActivateNodelockedAddress => null;
    }
}
