using System;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.Configuration;
using System.Globalization;
using System.Linq;
using DalvoVex;
using DalvoVex.NamedUser;
using DalvoVex.Trial.Models;
using LicensingSdk;
using resourcesGui.Network;
using resourcesGui.WelvidexLicenseWizard;

namespace Welvidex.Protection.Managed
{
    /// <summary>
    /// The licence wizard's manager and floating-server provider for one product, over the same
    /// Flex and Cryptlex managers the licence utility uses. Every grant is asked of the licensing
    /// SDK; what the SDK offers no call for is refused.
    /// </summary>
    public class LicenseWrapperManagerCs : ILicenseWrapperManager, FloatingServerRepositoryProvider
    {
        private const int RemainingDaysToken = 14;
        private const int CloseToExpirationDays = 10;

        private readonly string productName;
        private readonly FlexLicenseUtilityManagerCs flexManager = new FlexLicenseUtilityManagerCs();
        private readonly CryptlexLicenseUtilityManagerCs cryptlexManager = new CryptlexLicenseUtilityManagerCs();

        public LicenseWrapperManagerCs(string productName) : this(productName, ConfigurationManager.AppSettings) { }

        /// <summary>
        /// Starts the named-user sign-in as the licence utility does, with this wrapper's Cryptlex
        /// manager holding the tokens, and the trial client, from the program's settings where it
        /// has them.
        /// </summary>
        internal LicenseWrapperManagerCs(string productName, NameValueCollection settings)
        {
            this.productName = productName;
            if (settings["NamedUser.ClientId"] != null)
                NamedUserSettings.Apply(settings, cryptlexManager);
            if (settings["Trial.BaseUrl"] != null)
                TrialDwarf.Initialize(settings["Trial.BaseUrl"], string.Empty);
        }

        /// <summary>
        /// Shows the wizard for the product until it closes. What the wizard reports grants
        /// nothing: the caller asks the licensing layer again.
        /// </summary>
        public virtual void StartWizard(string applicationVersion)
        {
            LicenseDataCs license = GetLicense();
            bool trialOrEvaluation = license is CryptlexLicenseDataCs cryptlexLicense && cryptlexLicense.trial || license?.licenseMode == LicenseModeCs.DEMO || license?.licenseMode == LicenseModeCs.EVAL;
            new LicenseWizardData(productName, applicationVersion, string.Empty, this, this, trialOrEvaluation, license?.GetDaysLeft() < 0).Start();
        }

        private LicenseDataCs GetLicense() =>
            flexManager.GetAllActiveLicenses().Concat(cryptlexManager.GetAllActiveLicenses()).FirstOrDefault(license => license.productName == productName);

        private LicenseUtilityManagerCs GetManager(string activationKey) => CheckFlexActivationKey(activationKey) ? (LicenseUtilityManagerCs)flexManager : cryptlexManager;

        public IFloatingServerRepository GetNetworkFlexeraServersManager() => flexManager;

        public IFloatingServerRepository GetNetworkCryptlexServersManager() => cryptlexManager;

        public bool IsFlexCut() => false;

        public bool ActivateLicenseOnline(string activationKey, string serialNumber, ref string errorMessage, ref int errorId)
        {
            bool activated = GetManager(activationKey).ActivateOnline(activationKey, serialNumber, ref errorMessage);
            errorId = (int)(activated ? CryptlexActivationErrorIds.LA_OK : CryptlexActivationErrorIds.LA_FAIL);
            return activated;
        }

        public bool ActivateLicenseOffline(string responseFilePath, ref string errorMessage, ref int errorId)
        {
            bool activated = cryptlexManager.ActivateOffline(responseFilePath, ref errorMessage);
            errorId = (int)(activated ? CryptlexActivationErrorIds.LA_OK : CryptlexActivationErrorIds.LA_E_OFFLINE_RESPONSE_FILE);
            return activated;
        }

        public bool GenerateRequestFileForOfflineActivation(string activationKey, string serialNumber, string requestFilePath, ref string errorMessage)
        {
            errorMessage = LicensingClient.GetErrorMessage(LicensingClient.ActivationRefused);
            return false;
        }

        public bool ActivateTrial(string email, ref string errorMessage)
        {
            errorMessage = LicensingClient.GetErrorMessage(LicensingClient.ActivationRefused);
            return false;
        }

        /// <summary>
        /// Signs the user in, then activates the first licence assigned to the account.
        /// </summary>
        public bool ActivateNamedUserLicense(ref string errorMessage, ref int errorId)
        {
            if (!cryptlexManager.Authenticate(ref errorMessage))
            {
                errorId = (int)CryptlexActivationErrorIds.LA_E_NAMED_USER_AUTHENTICATION_FAILED;
                return false;
            }
            DalvoVex.NamedUser.LicenseData license = NamedAccountSorcerer.TheOneAndOnly.GetLicenses()?.FirstOrDefault();
            if (license == null)
            {
                errorMessage = "The signed-in account has no named-user licence.";
                errorId = (int)CryptlexActivationErrorIds.NO_NAMED_USER_LICENSES;
                return false;
            }
            return ActivateLicenseOnline(license.activationId, license.serialNumber, ref errorMessage, ref errorId);
        }

        public bool IsAuthenticated() => cryptlexManager.IsAuthenticated();

        public bool GetExistingUser(out string existingUser)
        {
            existingUser = string.Empty;
            return cryptlexManager.GetExistingUser(ref existingUser);
        }

        public bool RegisterFloatingServer(string server, string port, bool bOverwrite, ref string strError)
        {
            bool registered = (string.IsNullOrEmpty(port) ? (LicenseUtilityManagerCs)cryptlexManager : flexManager).RegisterFloatingServer(server, port, bOverwrite, true, out string error);
            strError = error;
            return registered;
        }

        public bool CheckCryptlexActivationKey(string key, bool allowNamedAccount) => cryptlexManager.CheckKey(key, allowNamedAccount);

        public bool CheckFlexActivationKey(string key) => flexManager.CheckKey(key, false);

        public bool CheckServerPort(string serverPort, out string strError, out bool isFatalError)
        {
            strError = LicensingClient.GetErrorMessage(LicensingClient.CheckoutRefused);
            isFatalError = false;
            return false;
        }

        public string Translate(int stringId, string fallback) => cryptlexManager.GetPrompt(stringId, fallback);

        /// <summary>
        /// Token 14 is the days left of the product's licence; without a licence no days count down,
        /// so it gives what a lifetime licence gives.
        /// </summary>
        public string GetToken(int tokenId) => tokenId == RemainingDaysToken ? (GetLicense()?.GetDaysLeft() ?? CryptlexLicenseUtilityManagerCs.GetLifetimeDaysLeft()).ToString() : string.Empty;

        public void LaunchServerAssignments()
        {
        }

        public bool IsLMLicenseConfigured() => false;

        /// <summary>A trial is requested through 018's trial client, once it has its service's address.</summary>
        public bool IsTrialAllowed() => TrialDwarf.IsInitialized;

        public bool IsASRTrialAllowed() => false;

        public string GetCryptlexSerialNumber() => string.Empty;

        /// <summary>The SDK validates no offline response.</summary>
        public bool ValidateCryptlexOfflineResponse(string responseFilePath, ref string responseExpirationDate) => false;

        public bool GetLastActivationKeyAndSerial(ref string key, ref string serial) => LicenseUtilityManagerCs.GetLastActivationKeyAndSerial(ref key, ref serial);

        /// <summary>A key is offered again only when no active licence holds it.</summary>
        public bool IsValidLastDeactivatedKey(string key) =>
            !flexManager.GetAllActiveLicenses().Concat(cryptlexManager.GetAllActiveLicenses()).Any(license => license.key == key);

        public string GetCryptlexOnPremiseServer() => string.Empty;

        /// <summary>The SDK reports no server state.</summary>
        public CryptlexServerStateCs GetCryptlexServerState(bool update) => CryptlexServerStateCs.Unknown;

        /// <summary>The system's list of countries (its regions with an ISO code), by English name.</summary>
        public bool GetCountries(ref List<CountryDataCs> countries)
        {
            countries = CultureInfo.GetCultures(CultureTypes.SpecificCultures).Select(culture => new RegionInfo(culture.Name))
                .Where(region => region.TwoLetterISORegionName.Length == 2).GroupBy(region => region.TwoLetterISORegionName)
                .Select(regions => regions.First()).OrderBy(region => region.EnglishName)
                .Select(region => new CountryDataCs { Name = region.EnglishName, Abbreviation = region.TwoLetterISORegionName }).ToList();
            return countries.Count > 0;
        }

        /// <summary>Asks the trial service, through 018's trial client, to e-mail a code to the user of the form.</summary>
        public bool SendTrialCode(UserInfoCs userInfo, bool isResend = false)
        {
            var request = new TrialRequestModel
            {
                UserInfo = new UserInfo
                {
                    Country = userInfo.Country, Company = userInfo.Company, Name = userInfo.Name, Surname = userInfo.Surname, Address = userInfo.Address,
                    City = userInfo.City, Region = userInfo.Region, Zip = userInfo.Zip, Email = userInfo.EMail, Phone = userInfo.Phone, Fax = userInfo.Fax,
                    Seller = userInfo.Seller, Activity = userInfo.Activity, License = userInfo.License, InfoEmail = userInfo.InfoEmail,
                    CountryAbbreviation = userInfo.CountryAbbreviation, AdditionalInfo = userInfo.AdditionalInfo, IsStudent = userInfo.IsStudent.ToString(), IsTrial = userInfo.IsTrial,
                },
                Application = new ApplicationModel { ApplicationName = productName },
                ExtraParameters = new RequestExtraParameters { IsResend = isResend },
            };
            try
            {
                return TrialDwarf.TheOneAndOnly.SendCode(request).Result;
            }
            catch (AggregateException)
            {
                // No trial service answered: nothing was sent.
                return false;
            }
        }

        public bool IsUnreachableEmail(string email) => false;

        public bool ActivateASRTrial(ref string error)
        {
            error = LicensingClient.GetErrorMessage(LicensingClient.ActivationRefused);
            return false;
        }

        /// <summary>No trial licence is found, so no duration.</summary>
        public int GetTrialDuration() => 0;

        public int GetCloseToExpirationDays() => CloseToExpirationDays;

        public bool ValidateTrialCode(UserInfoCs userInfo, string trialCode, bool skipVerification) => false;
    }
}
