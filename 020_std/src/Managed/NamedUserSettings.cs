using System.Collections.Specialized;
using DalvoVex.NamedUser;

namespace Welvidex.Protection.Managed
{
    /// <summary>
    /// Points the named-user sign-in at the hosts of a program's settings (the licence utility's,
    /// EC7's) and starts it, with the Cryptlex manager holding the tokens.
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
