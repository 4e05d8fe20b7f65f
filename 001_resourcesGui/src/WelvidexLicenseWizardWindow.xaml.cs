using Welvidex.Common.About;
using resourcesGui.WelvidexLicenseWizard;
using resourcesGui.Network;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Windows;
using System.Windows.Documents;
using System.Windows.Controls;




namespace resourcesGui
{
    /// <summary>
    /// Explicit values keep int conversions stable. Unknown is 0, so a default value means no
    /// license system.
    /// </summary>
    public enum LicenseSystem
    {
        Unknown = 0,
        Cryptlex = 1,
        Flex = 2,
        Qlm = 3,
        Nalpeiron = 4,
    }
}

namespace resourcesGui.WelvidexLicenseWizard
{
    /// <summary>
    /// Explicit numbering: these values are compared and converted as ints, so don't reorder or
    /// renumber them.
    /// </summary>
    public enum LicenseType
    {
        Standalone = 0,
        Network = 1,
        Trial = 2,
        Evaluation = 3,
        NamedUser = 4,
    }

    public enum ActivationType
    {
        Online = 0,
        Offline = 1,
    }

    public enum CloseToExpirationAction
    {
        Activate = 0,
        Network = 1,
        RequestLicense = 2,
        LaunchSoftware = 3,
    }

    public enum BadConnectionOptions
    {
        RetryConnection = 0,
        GenerateOfflineRequest = 1,
        Cancel = 2
    }

    /// <summary>
    /// The action the GUI must take on a request from Flex. None (0) is the default and means no
    /// action.
    /// </summary>
    public enum RequiredGUIActionFromFlex
    {
        None = 0,
        StartWizard = 1,
        ActivateStandalone = 2,
        ActivateNetwork = 3,
        RequestEvaluation = 4,
        RequestTrial = 5,
        RequestLicense = 6
    };

    /// <summary>
    /// Activation results passed around as int errorId. Values up to 92 follow the per-line
    /// descriptions below. Values from 200 on are this tool's own codes, kept clear of that range,
    /// and new ones belong after 222.
    /// </summary>
    public enum CryptlexActivationErrorIds
    {
        /// <summary>
        /// Zero means success. Every other value is a failure or a status.
        /// </summary>
        LA_OK = 0,

        LA_FAIL = 1, // The operation failed with an unknown error.

        LA_EXPIRED = 20, // The license key has expired. Access to new releases has ended.

        LA_SUSPENDED = 21, // The license key has been suspended.

        LA_GRACE_PERIOD_OVER = 22, // The grace period for the license has ended.

        LA_TRIAL_EXPIRED = 25, // The trial period has expired.

        LA_LOCAL_TRIAL_EXPIRED = 26, // The trial period using the local clock has expired.

        /// <summary>
        /// Values 30 and 31 are status results, not errors.
        /// </summary>
        LA_RELEASE_UPDATE_AVAILABLE = 30, // An update is available for the product.

        LA_RELEASE_NO_UPDATE_AVAILABLE = 31, // Your app is up to date.

        LA_E_FILE_PATH = 40, // The specified path is either not absolute or is invalid.

        LA_E_PRODUCT_FILE = 41, // The product file either does not exist or is not readable.

        LA_E_PRODUCT_DATA = 42, // The product data is missing or corrupted.

        LA_E_PRODUCT_ID = 43, // The product id is invalid.

        LA_E_SYSTEM_PERMISSION = 44, // Failed due to system permission issues.

        LA_E_FILE_PERMISSION = 45, // The operating user doesn't have the required permissions to read the key file.

        LA_E_WMIC = 46, // Failed to generate device fingerprint.

        LA_E_TIME = 47, // Failed because the system time is incorrectly set.

        LA_E_INET = 48, // The machine is not connected to the Internet.

        LA_E_NET_PROXY = 49, // Failed because of proxy authentication error.

        LA_E_HOST_URL = 50, // The host URL is either invalid or unreachable.

        LA_E_BUFFER_SIZE = 51, // Failed because the buffer length was too small.

        LA_E_APP_VERSION_LENGTH = 52, // The app version string length must be between 1-32 characters.

        LA_E_REVOKED = 53, // The license has been revoked.

        LA_E_LICENSE_KEY = 54, // The license key is invalid or does not exist.

        LA_E_LICENSE_TYPE = 55, // The license key type is invalid or unsupported.

        LA_E_OFFLINE_RESPONSE_FILE = 56, // The offline response file is invalid or corrupted.

        LA_E_OFFLINE_RESPONSE_FILE_EXPIRED = 57, //The offline response file has expired.

        LA_E_ACTIVATION_LIMIT = 58, // The license key has reached its activation limit.

        LA_E_ACTIVATION_NOT_FOUND = 59, // The license key or id doesn't exist.

        LA_E_DEACTIVATION_LIMIT = 60, // License key has reached its deactivation limit.

        LA_E_TRIAL_NOT_ALLOWED = 61, // This product doesn't allow trials.

        LA_E_TRIAL_ACTIVATION_LIMIT = 62, // The trial activation limit has been reached.

        LA_E_MACHINE_FINGERPRINT = 63, // The machine fingerprint has unexpectedly changed.

        LA_E_METADATA_KEY_LENGTH = 64, // The length of the metadata key must be between 1-256 characters.

        LA_E_METADATA_VALUE_LENGTH = 65, // The length of the metadata value must be between 1-256 characters.

        LA_E_ACTIVATION_METADATA_LIMIT = 66, // The activation metadata limit has been reached.

        LA_E_TRIAL_ACTIVATION_METADATA_LIMIT = 67, // The trial activation metadata limit has been reached.

        LA_E_METADATA_KEY_NOT_FOUND = 68, // The metadata key was not found.

        LA_E_TIME_MODIFIED = 69, // The system time was modified.

        LA_E_RELEASE_VERSION_FORMAT = 70, // The release version must be in the format: "major.minor.patch".

        LA_E_AUTHENTICATION_FAILED = 71, // Authentication failed because of invalid credentials.

        LA_E_METER_ATTRIBUTE_NOT_FOUND = 72, // The meter attribute was not found.

        LA_E_METER_ATTRIBUTE_USES_LIMIT_REACHED = 73, // The meter attribute uses limit has been reached.

        LA_E_CUSTOM_FINGERPRINT_LENGTH = 74, // The custom fingerprint length must between 1-256 characters.

        LA_E_PRODUCT_VERSION_NOT_LINKED = 75, // The license's product is not linked with a product version.

        LA_E_FEATURE_FLAG_NOT_FOUND = 76, // The feature flag was not found.

        LA_E_RELEASE_VERSION_NOT_ALLOWED = 77, // The release version is not allowed for the license.

        LA_E_RELEASE_PLATFORM_LENGTH = 78, // The release platform must between 1-16 characters.

        LA_E_RELEASE_CHANNEL_LENGTH = 79, // The release channel must between 1-16 characters.

        LA_E_VM = 80, // License activation is not allowed on a virtual machine.

        LA_E_COUNTRY = 81, // License activation is not allowed in your country.

        LA_E_IP = 82, // License activation is not allowed on your IP address.

        LA_E_CONTAINER = 83, // License activation is not allowed in a container.

        LA_E_RATE_LIMIT = 90, // License API request rate limit exceeded.

        LA_E_SERVER = 91, // Something went wrong on the Cryptlex licensing server.

        LA_E_CLIENT = 92, // An error occurred in the Cryptlex licensing SDK.

        /// <summary>
        /// Start of the local codes. Keep them at 200 or above so they never collide with the lower
        /// range.
        /// </summary>
        FEATURE_NOT_ENABLED = 200, // The requested feature is not configured as concurrent floating feature.

        WRONG_SERIAL_NUMBER = 201,

        PRODUCT_ALREADY_ACTIVATED = 202,

        EITHER_INVALID_KEY_OR_PRODUCT_ALREADY_ACTIVATED = 203,

        KEY_ALREADY_ACTIVATED = 204,

        DEACTIVATION_NOT_ALLOWED = 205,

        SIGN_IN_SESSION_FAILED = 206,

        SIGN_OUT_SESSION_FAILED = 207,

        NAMED_USER_LICENSE_ACTIVATON_AS_STANDARD_NOT_ALLOWED = 208,

        SESSION_RENEWAL_FAILED = 209, // Failed to renew session token.

        /// <summary>
        /// Has the same description as 71 but a separate value, so callers can tell named-user
        /// sign-in failures apart.
        /// </summary>
        LA_E_NAMED_USER_AUTHENTICATION_FAILED = 210, // Authentication failed because of invalid credentials.

        INACTIVE_LICENSE = 211,

        UNAVAILABLE_LICENSE = 212,

        SESSION_LIMIT_REACHED = 213,

        PARALLEL_SESSIONS_NOT_ALLOWED = 214,

        DEACTIVATE_NAMED_USER_LICENSE_NOT_ALLOWED = 215,

        NO_NAMED_USER_LICENSES = 216, // Authenticated user has no named user licenses.

        NO_NAMED_USER_LICENSES_TO_MATCH_APP = 217, // Authenticated user has no named user licenses of the correct product.

        DEVICE_LIMIT_REACHED = 218,

        SIGNOUT_DEVICE_NOT_ALLOWED_WHILE_RUNNING_SESSIONS = 219,

        FLUSH_DEVICES_NOT_ALLOWED = 220,

        SIGN_IN_DEVICE_FAILED = 221,

        CLOUD_FLOATING_SEAT_TAKEN = 222

    }

    /// <summary>
    /// Unknown (0) is the default before any state is read.
    /// </summary>
    public enum CryptlexServerStateCs
    {
        Unknown = 0,

        Healthy = 1,

        Unreachable = 2
    }

    /// <summary>
    /// Front for the licensing backends. Most methods report success as a bool and give details
    /// through ref or out error arguments, which hold meaning only when the call returns false.
    /// </summary>
    public interface ILicenseWrapperManager
    {
        bool IsFlexCut();

        /// <summary>
        /// errorId carries a CryptlexActivationErrorIds value as an int.
        /// </summary>
        bool ActivateLicenseOnline(string activationKey, string serialNumber, ref string errorMessage, ref int errorId);
        bool ActivateLicenseOffline(string responseFilePath, ref string errorMessage, ref int errorId);
        /// <summary>
        /// The activation key and serial number must match the ones later used for the offline
        /// response.
        /// </summary>
        bool GenerateRequestFileForOfflineActivation(string activationKey, string serialNumber, string requestFilePath, ref string errorMessage);

        bool ActivateTrial(string email, ref string errorMessage);

        bool ActivateNamedUserLicense(ref string errorMessage, ref int errorId);

        bool IsAuthenticated();

        /// <summary>
        /// The existingUser parameter is only set to a valid user info if this method returns true, so it is important to check
        /// the boolean result of this method before utilising it.
        /// </summary>
        bool GetExistingUser(out string existingUser);

        bool RegisterFloatingServer(string server, string port, bool bOverwrite, ref string strError);
        bool CheckCryptlexActivationKey(string key, bool allowNamedAccount);
        bool CheckFlexActivationKey(string key);

        /// <summary>
        /// isFatalError separates errors that are not worth retrying from those that are.
        /// </summary>
        bool CheckServerPort(string serverPort, out string strError, out bool isFatalError);
        string Translate(int stringId, string fallback);
        string GetToken(int tokenId);

        void LaunchServerAssignments();

        bool IsLMLicenseConfigured();

        bool IsTrialAllowed();

        bool IsASRTrialAllowed();

        string GetCryptlexSerialNumber();

        /// <summary>
        /// Validates the offline response file before the activation, and returns the expiration date of the response to the caller.
        /// </summary>
        bool ValidateCryptlexOfflineResponse(string responseFilePath, ref string responseExpirationDate);

        /// <summary>
        /// Key and serial are filled through ref. Check the return value before using them.
        /// </summary>
        bool GetLastActivationKeyAndSerial(ref string key, ref string serial);

        bool IsValidLastDeactivatedKey(string key);

        string GetCryptlexOnPremiseServer();
        /// <summary>
        /// When update is false, a state already known can be returned without checking the server
        /// again.
        /// </summary>
        CryptlexServerStateCs GetCryptlexServerState(bool update);

        /// <summary>
        /// Retrieves the list of available countries from the Cryptlex API and converts them to CountryDataCs objects.
        /// </summary>
        /// <param name="countries">Output parameter that will contain the list of available countries.</param>
        /// <returns>True if the countries were successfully retrieved, false otherwise.</returns>
        bool GetCountries(ref List<CountryDataCs> countries);

        /// <summary>
        /// Sends a trial code in an email.
        /// </summary>
        /// <param name="userInfo">The user data</param>
        /// <param name="isResend">If true, this method is called when resending the email</param>
        /// <returns>True if the email was sent successfully, false otherwise.</returns>
        bool SendTrialCode(UserInfoCs userInfo, bool isResend = false);

        /// <summary>
        /// Validates if the email is or contains an unreachable one.
        /// </summary>
        /// <param name="email">The email to be checked</param>
        /// <returns>True if the email is unreachable or contains an unreachable one, false otherwise.</returns>
        bool IsUnreachableEmail(string email);

        /// <summary>
        /// Activates a trial for ASR (Automatic Software Registration) purposes.
        /// On the contrary of ActivateTrial, this method does not ask for verification code.
        /// </summary>
        /// <param name="error">An empty string if successful. A specific error otherwise.</param>
        /// <returns>True if successful, false otherwise.</returns>
        bool ActivateASRTrial(ref string error);

        /// <summary>
        /// Gets the duration of the trial(s).
        /// </summary>
        /// <returns>If greater than zero, returns days, if equal to zero means no license(s) found, if lower than zero means failure.</returns>
        int GetTrialDuration();

        /// <summary>
        /// Gets the number of days before expiration of the evaluation, trial or any license
        /// that will automatically trigger the UI to warn the customer.
        /// </summary>
        /// <returns>Number of days before expiration</returns>
        int GetCloseToExpirationDays();

        /// <summary>
        /// Validates the trial validation code.
        /// </summary>
        /// <param name="userInfo">The user data</param>
        /// <param name="trialCode">The trial code</param>
        /// <param name="skipVerification">If true, verification should be skipped.</param>
        /// <returns>True if the code is valid, false otherwise.</returns>
        bool ValidateTrialCode(UserInfoCs userInfo, string trialCode, bool skipVerification);
    }
}
