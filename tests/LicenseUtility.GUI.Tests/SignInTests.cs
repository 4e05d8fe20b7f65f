using System.Collections.Specialized;
using DalvoVex.NamedUser;
using LicenceServers;
using LicenseUtility.GUI;
using Welvidex.Protection.Managed;
using Xunit;

public class SignInTests
{
    // The home page's sign-in (HomePageDataContext.NamedUserCommand, WPF) asks the Cryptlex manager
    // that the utility's start configures; here it is asked as that command asks it. There is no
    // browser here, so the interactive sign-in page at the stand-in is not opened.
    [Fact]
    public void SignInGoesToTheSignInStandInAndShowsItsRefusal()
    {
        using (var server = new RefusingServer())
        {
            string host = server.BaseUrl.Substring("http://".Length);
            var manager = new CryptlexLicenseUtilityManagerCs();
            NamedUserSettings.Apply(new NameValueCollection
            {
                { "NamedUser.ConnectivityHosts", "127.0.0.1" },
                { "NamedUser.AzureAdB2CHostname", host },
                { "NamedUser.ClientId", "license-utility" },
                { "NamedUser.SignUpSignInPolicy", "B2C_1A_SigninSignup1" },
                { "NamedUser.ResetPasswordPolicy", "" },
                { "NamedUser.AdvantageUrl", server.BaseUrl },
                { "NamedUser.SessionsUrl", server.BaseUrl },
                { "NamedUser.Scopes", "http://127.0.0.1/advantage;http://127.0.0.1/sessions" },
            }, manager);
            string error = null;
            Assert.False(manager.IsOffline());
            Assert.StartsWith($"https://{host}/tfp/", NamedAccountSorcerer.TheOneAndOnly.App.PublicClientApp.Authority);
            Assert.False(manager.Authenticate(ref error));
            Assert.Equal("Fail", error);
            Assert.False(manager.IsAuthenticated());
        }
    }
}
