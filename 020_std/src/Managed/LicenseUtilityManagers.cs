using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using DalvoVex.NamedUser;
using LicensingSdk;
using resourcesGui;
using resourcesGui.Network;

[assembly: System.Runtime.CompilerServices.InternalsVisibleTo("Welvidex.Protection.Managed.Tests")]

namespace Welvidex.Protection.Managed
{
    public abstract partial class LicenseUtilityManagerCs
    {
        internal static string LastActivationFile { get; set; } = Path.Combine(
            Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData), "Welvidex", "LicenseUtility", "LastActivation.txt");

        /// <summary>
        /// The key and serial of the last online activation attempted, whether or not it succeeded.
        /// </summary>
        public static bool GetLastActivationKeyAndSerial(ref string key, ref string serial)
        {
            if (!File.Exists(LastActivationFile))
                return false;
            string[] lines = File.ReadAllLines(LastActivationFile);
            if (lines.Length < 2 || string.IsNullOrEmpty(lines[0]))
                return false;
            key = lines[0];
            serial = lines[1];
            return true;
        }

        internal static void SetLastActivationKeyAndSerial(string key, string serial)
        {
            Directory.CreateDirectory(Path.GetDirectoryName(LastActivationFile));
            File.WriteAllLines(LastActivationFile, new[] { key, serial ?? string.Empty });
        }
    }

    /// <summary>
    /// The managers over the vendors' SDKs: licences, activation and floating servers of one
    /// licence system.
    /// </summary>
    public abstract class VendorLicenseUtilityManagerCs : LicenseUtilityManagerCs
    {
        private readonly List<IFloatingServerData> floatingServers = new List<IFloatingServerData>();
        private int languageId;

        protected string Vendor => Type.ToString();

        protected abstract LicenseDataCs CreateLicenseData(SdkLicense license);

        public override List<LicenseDataCs> GetAllActiveLicenses()
        {
            var result = new List<LicenseDataCs>();
            foreach (SdkLicense license in LicensingClient.GetActivatedLicenses(Vendor))
            {
                LicenseDataCs data = CreateLicenseData(license);
                data.productName = license.ProductName ?? string.Empty;
                data.key = license.Key ?? string.Empty;
                data.serialNumber = license.Serial ?? string.Empty;
                data.licenseMode = (LicenseModeCs)license.Mode;
                data.releaseVersion = license.ReleaseVersion ?? string.Empty;
                ((DatedLicenseDataCs)data).expiration = license.Expiration;
                result.Add(data);
            }
            return result;
        }

        public override bool ActivateOnline(string activationKey, string serialNumber, ref string errorMessage)
        {
            if (!string.IsNullOrEmpty(activationKey))
                SetLastActivationKeyAndSerial(activationKey, serialNumber);
            int code = LicensingClient.ActivateOnline(Vendor, activationKey, serialNumber);
            errorMessage = LicensingClient.GetErrorMessage(code);
            return code == LicensingClient.Ok;
        }

        public override bool ActivateOffline(string responseFilePath, ref string errorMessage)
        {
            int code = LicensingClient.ActivateOffline(Vendor, responseFilePath);
            errorMessage = LicensingClient.GetErrorMessage(code);
            return code == LicensingClient.Ok;
        }

        public override void SetLanguage(int languageId) => this.languageId = languageId;

        /// <summary>The prompt tables belong to the vendor layer; the fallback text is shown.</summary>
        public override string GetPrompt(int promptId, string fallback) => fallback;

        public override bool CheckKey(string key, bool allowNamedAccount) => LicensingClient.IsKeyValid(Vendor, key);

        public override bool RegisterFloatingServer(string serverName, string port, bool overwrite, bool testCheckout, out string error)
        {
            error = string.Empty;
            if (overwrite)
                floatingServers.Clear();
            if (!floatingServers.Any(s => s.Server == serverName && GetPort(s) == (port ?? string.Empty)))
                floatingServers.Add(CreateServerData(serverName, port));
            // The server is saved either way; a refused test checkout is reported after.
            if (testCheckout)
            {
                int code = LicensingClient.CheckOut(Vendor, string.Empty, 0, serverName + (string.IsNullOrEmpty(port) ? string.Empty : ":" + port));
                if (code != LicensingClient.Ok)
                {
                    error = LicensingClient.GetErrorMessage(code);
                    return false;
                }
            }
            return true;
        }

        /// <summary>An empty server and port clear the list, before the kept servers are registered again.</summary>
        public override bool UnregisterFloatingServer(string serverName, string port) =>
            floatingServers.RemoveAll(s => string.IsNullOrEmpty(serverName) && string.IsNullOrEmpty(port) || s.Server == serverName && GetPort(s) == (port ?? string.Empty)) > 0;

        public override IEnumerable<IFloatingServerData> GetFloatingServers() => new List<IFloatingServerData>(floatingServers);

        private static string GetPort(IFloatingServerData server) => (server as IFloatingServerPortData)?.Port ?? string.Empty;

        private static IFloatingServerData CreateServerData(string serverName, string port)
        {
            if (string.IsNullOrEmpty(port))
                return new FloatingServerDataCs { server = serverName };
            return new FlexeraFloatingServerDataCs { server = serverName, port = port };
        }
    }

    public class FlexLicenseUtilityManagerCs : VendorLicenseUtilityManagerCs
    {
        public override LicenseSystem Type => LicenseSystem.Flex;

        protected override LicenseDataCs CreateLicenseData(SdkLicense license) => new FlexLicenseDataCs();
    }

    /// <summary>
    /// Cryptlex licences, and the named-user account signed in through 018's NamedAccountSorcerer.
    /// </summary>
    public class CryptlexLicenseUtilityManagerCs : VendorLicenseUtilityManagerCs, ITokenHandler
    {
        private const string NotConfigured = "Named-user sign-in is not configured.";
        private string authenticatedUser = string.Empty;
        private string accessToken = string.Empty, sessionsAccessToken = string.Empty;

        public override LicenseSystem Type => LicenseSystem.Cryptlex;

        /// <summary>The days-left value a lifetime licence reports.</summary>
        public static int GetLifetimeDaysLeft() => int.MaxValue;

        protected override LicenseDataCs CreateLicenseData(SdkLicense license) => new CryptlexLicenseDataCs
        {
            productId = license.ProductId ?? string.Empty,
            trial = license.Trial,
            productVersionName = license.VersionName ?? string.Empty,
        };

        private static NamedAccountSorcerer Sorcerer => NamedAccountSorcerer.TheOneAndOnly;

        public bool IsAuthenticated() => !string.IsNullOrEmpty(authenticatedUser);

        public bool IsOffline() => !NamedAccountSorcerer.CheckInternetConnection();

        public string GetAuthenticatedUserName() => authenticatedUser;

        public bool Authenticate(ref string errorMessage)
        {
            if (!Sorcerer.IsInitialized)
            {
                errorMessage = NotConfigured;
                return false;
            }
            var result = Sorcerer.Authenticate();
            if (string.IsNullOrEmpty(result.token))
            {
                errorMessage = result.result?.ToString() ?? string.Empty;
                return false;
            }
            // The sorcerer returns the sessions token in the name slot and the address in email.
            (accessToken, sessionsAccessToken, authenticatedUser) = (result.token, result.name, result.email);
            return true;
        }

        public bool CleanupExistingAuthentication(ref string errorMessage)
        {
            if (!Sorcerer.IsInitialized)
            {
                errorMessage = NotConfigured;
                return false;
            }
            if (!Sorcerer.ClearAuthentication())
                return false;
            authenticatedUser = string.Empty;
            return true;
        }

        /// <summary>A user remembered from an earlier sign-in, found in the token cache.</summary>
        public bool GetExistingUser(ref string existingUser)
        {
            if (!Sorcerer.IsInitialized)
                return false;
            var result = Sorcerer.SilentlyAuthenticate();
            if (string.IsNullOrEmpty(result.token))
                return false;
            (accessToken, sessionsAccessToken, existingUser) = (result.token, result.name, result.email);
            return true;
        }

        public string GetAccessToken() => accessToken;

        public string GetSessionsAccessToken() => sessionsAccessToken;

        public bool RefreshToken()
        {
            string existingUser = string.Empty;
            return GetExistingUser(ref existingUser);
        }

        public void ForceWatcherSync() => NamedAccountSorcerer.ForceWatcherSync();
    }
}
