using System.Collections.Specialized;
using DalvoVex.NamedUser;
using Welvidex.Protection.Managed;

namespace LicenseUtility.GUI
{
    /// <summary>
    /// Points the named-user sign-in at the hosts of the utility's settings and starts it, with the
    /// Cryptlex manager holding the tokens.
    /// </summary>
    public static class NamedUserSettings
    {
        public static void Apply(NameValueCollection settings, CryptlexLicenseUtilityManagerCs cryptlexManager)
        {
            NamedAccountSorcerer.ConnectivityHosts = settings["NamedUser.ConnectivityHosts"].Split(';');
            ClientApp.AzureAdB2CHostname = settings["NamedUser.AzureAdB2CHostname"];
            NamedAccountSorcerer.TheOneAndOnly.Init(settings["NamedUser.ClientId"], settings["NamedUser.SignUpSignInPolicy"], settings["NamedUser.ResetPasswordPolicy"],
                settings["NamedUser.AdvantageUrl"], settings["NamedUser.SessionsUrl"], settings["NamedUser.Scopes"].Split(';'), cryptlexManager);
        }
    }
}
