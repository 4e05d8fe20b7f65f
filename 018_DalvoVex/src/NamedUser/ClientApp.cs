/*
 * Builds and caches one MSAL public client per (client id, policy) pair and keeps them in a static
 * dictionary keyed by "clientId policy". Each instance points its authority at the B2C tenant URL
 * for its sign-in policy and uses a loopback redirect URI. It writes MSAL logs to a text file in a
 * per-user folder under local application data. Its user token cache is bound to a file in the
 * same folder named only by client id, so two policies sharing a client id share that file. Blank
 * ids yield no instance.
 */
using Microsoft.Identity.Client;
using System;
using System.Collections.Generic;
using System.Linq;

namespace DalvoVex.NamedUser
{
    public class ClientApp
    {
        private string clientId = string.Empty;
        private string policy = string.Empty;
        private string resetPasswordPolicy = string.Empty;

        private TokenCacheHelper tokenCacheHelper;

        public string Policy
        {
            get { return policy; }
        }
        public string ResetPasswordPolicy
        {
            get
            {
                return resetPasswordPolicy;
            }
            set { resetPasswordPolicy = value; }
        }
        /// <summary>
        /// Instance field initializer that reads the static hostname when the object is created,
        /// before the constructor body calls Authority. A hostname changed later affects only
        /// instances created after the change.
        /// </summary>
        private string AuthorityBase = $"https://{AzureAdB2CHostname}/tfp/{tenant}/";

        public string Authority(string somePolicy)
        {
            return AuthorityBase + somePolicy;
        }

        public IPublicClientApplication PublicClientApp { get; private set; }

        public static ClientApp GetInstance(string clientId, string policy)
        {
            string clientAppKey = FormatClientAppKey(clientId, policy);
            if (string.IsNullOrWhiteSpace(clientAppKey))
            {
                return null;
            }

            ClientApp clientApp;
            // The dictionary has no lock and no removal, so an instance lives for the whole
            // process once created.
            if (dicApps.TryGetValue(clientAppKey, out clientApp))
            {
                return clientApp;
            }

            clientApp = new ClientApp(clientId, policy);
            dicApps[clientAppKey] = clientApp;

            return clientApp;
        }

        private ClientApp(string clientId, string policy)
        {
            this.clientId = clientId;
            this.policy = policy;
            // The log and the token cache are written there from the first call on.
            System.IO.Directory.CreateDirectory(welvidexUserDataFolder);

            PublicClientApp = PublicClientApplicationBuilder.Create(clientId)
                .WithB2CAuthority(Authority(policy))
                .WithRedirectUri(redirectUri)
                .WithLogging(Log, LogLevel.Info, false)
                .Build();

            this.tokenCacheHelper = new TokenCacheHelper(clientId
                , System.IO.Path.Combine(welvidexUserDataFolder, $"msal.cache.{clientId}.dat"));

            // Binding must follow Build, because the cache being bound belongs to the built
            // client.
            this.tokenCacheHelper.Bind(PublicClientApp.UserTokenCache);
        }
        private static string FormatClientAppKey(string clientId, string policy)
        {
            if (string.IsNullOrWhiteSpace(clientId) || string.IsNullOrWhiteSpace(policy))
            {
                return null;
            }
            // A space joins the parts, so ("a", "b") gives the key "a b".
            return string.Join(" ", clientId, policy);
        }

        /// <summary>
        /// containsPii is ignored here; it is the false passed to WithLogging that keeps PII out of
        /// MSAL's messages. Each call appends one line and creates the file if needed.
        /// </summary>
        private static void Log(LogLevel level, string message, bool containsPii)
        {
            string msg = string.Format("[B2C_MSAL] - {0} {1}{2}", level, message, Environment.NewLine);
            System.IO.File.AppendAllText(logFile, msg);
        }

        private static Dictionary<string, ClientApp> dicApps = new Dictionary<string, ClientApp>();

        private static readonly string tenantName = "welvidexb2c";
        private static readonly string tenant = $"{tenantName}.onmicrosoft.com";
        /// <summary>The B2C sign-in host: a setting, so that a run or a test can point it at this machine.</summary>
        public static string AzureAdB2CHostname { get; set; } = $"{tenantName}.b2clogin.com";

        private static readonly string redirectUri = "http://localhost:3333/welvidex_b2c_login";

        internal static readonly string welvidexUserDataFolder
            = System.IO.Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData), "Welvidex", "userdata");
        private static readonly string logFile = System.IO.Path.Combine(welvidexUserDataFolder, "msal.txt");
    }
}
