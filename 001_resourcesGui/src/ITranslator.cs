/*
 * Names every translatable interface text by a fixed numeric id and declares ITranslator, which
 * takes one of those ids plus a fallback string and returns text. Each member carries an explicit
 * value, so the numbers stay the same whatever order the members are listed in. The values cluster
 * in ranges: 2034 to 2222, 5001 to 5084, 8548 and 8554, 9000 to 9068, and 11001 to 11143. A small
 * second enum records whether license choice is automatic or manual.
 */
using System;
using System.Linq;

namespace resourcesGui
{
    public interface ITranslator
    {
        /// <summary>
        /// Any int can be cast to TranslatableStringIds, so an implementation can receive a value
        /// with no named member, such as 11068. Callers that leave out fallbackString get the
        /// declared default instead.
        /// </summary>
        string Translate(TranslatableStringIds stringId, string fallbackString = "");
    }

    /// <summary>
    /// Every value is set explicitly. A member added without one takes the previous member's value
    /// plus one: inserted after LicenseEndsSoon = 2090, it would become 2091, which
    /// ContactWelvidexQuickly already uses, and both names would then be the same value. Listing
    /// order is not numeric order, so members that are neighbours in the source are not always
    /// neighbours in value.
    /// </summary>
    public enum TranslatableStringIds
    {
        // WelvidexInstallWizard
        WelcomeToInstallationProcess = 2045, //             "Welcome to the installation process!"
        /// <summary>
        /// NodeLockedActivation and OnlineActivationDetails are both 2038, so they are one value.
        /// Equality cannot tell them apart, a switch cannot list both as case labels, Translate
        /// receives the same argument for either, and ToString on 2038 may return either name.
        /// </summary>
        NodeLockedActivation = 2038,
        NetworkActivation = 2157,
        TrialActivation = 2222,
        RunEvaluation = 2039,
        NeedAssistence = 2109,
        ContactReseller = 2110,
        WannaLeave = 2040,
        OnlineActivation = 2158,
        OfflineActivation = 2159,
        OnlineActivationDetails = 2038,
        OfflineActivationDetails = 2126,
        SerialNumber = 2095,
        ActivationKey = 2100,
        IfYouHaveAquired = 2093,
        ConnectionFailed = 2046,
        /// <summary>
        /// This is separate from WannaTryOffline = 11047 further down; the two names are different
        /// arguments to Translate.
        /// </summary>
        StrWannaTryOffline = 2080, //           ("Do you want to try activating offline?")
        RetryConnection = 2047, //		        "Retry Connection" ;
        GenerateOfflineRequest = 2048, //		"Generate an offline request" ;
        WishYouGoodUse = 2062,
        InstallTemporaryLicense = 2065,
        EvaluationExpired = 2085,
        LicenseEndsSoon = 2090, //               "Your license ends soon !"
        LicenseExpired = 2092, //                "Your license has expired !"
        Welcome = 2081,
        ContactWelvidexQuickly = 2091, //         "Please contact Welvidex as quickly as possible or contact your reseller to request another license."
        InviteToContactDealer = 2086, //         "Please contact your reseller to request another license." 
        LaunchSoftware = 2133, //                "Launch Software"
        Error = 2154,
        PleaseBeSureXmlReceivedAsAnswer = 2181, //	"Error loading the file. Please be sure the expected XML has been received as answer."
        RequestLicense = 2183, //     	        Request Evaluation
        /// <summary>
        /// Details (2185) and AboutDetails (5007) are distinct ids, as are SerialNumber (2095),
        /// AboutSerialNumber (5009) and CustomLicenseSerialNumber (5052), so each screen's label is
        /// a separate Translate argument.
        /// </summary>
        Details = 2185, //					    "Details"
        LicenseError = 2186, //				    "License Error"
        CommandNotAuthorized = 2187, //		    "The requested command is not authorized with this license."
        PleaseContactYourReseller = 2188, //    "Please contact your Reseller."

        // WelvidexAboutWindow
        RegisterLicenseServer = 2034, //	        "Register License Server"
        ServerName = 2160, //			        "Server name:"
        OverwriteLicenseSettings = 2162, //	    "Overwrite License Settings"
        LicenseServerNotDetectedWantToKeepSettings = 2170,
        LicenseServer = 2034, // Register License Server
        CompanyNameTeam = 2208,

        // Taken from network/licensing
        AboutBuildNumber = 5001, //             "Build number"
        AboutBuildDate = 5002, //               "Build date"
        About = 5003, //                        "About"
        /// <summary>
        /// ExpirationDate (5004) and ExpirationDate2 (5011), like CurrentLicenseAssigned (5059) and
        /// CurrentLicenseAssigned2 (5065), are separate ids and therefore separate Translate
        /// arguments.
        /// </summary>
        ExpirationDate = 5004, //               "Exp. date"
        Credits = 5005, //                      "Credits"
        License = 5006, //                      "License"
        AboutDetails = 5007, //                 "Details"
        Feature = 5008, //                      "Feature"
        AboutSerialNumber = 5009, //            "Serial number"
        AboutType = 5010, //                    "Type"
        ExpirationDate2 = 5011, //              "Expiration date"
        AboutNetworkStatusAndAssignments = 5012, //"Network status and assignments"
        AboutNetworkStatus = 5013, //               "License network status:"
        /// <summary>
        /// Commercial through HomeUse at 5067 to 5073 repeat these names in the same order, without
        /// the Lowercase prefix and with their own ids. Network and Standalone occur only in this
        /// run, and CloudFloating and Legacy only in the later one.
        /// </summary>
        LowercaseCommercial = 5020,
        LowercaseDemo = 5021,
        LowercaseEducational = 5022,
        LowercaseReseller = 5023,
        LowercaseInternal = 5024,
        LowercaseEvaluation = 5025,
        /// <summary>
        /// These values are unrelated to the members of the same names in LicenseType, where
        /// Network is 1 and Standalone is 0. Casting a LicenseType to this enum gives 1 or 0, which
        /// no member here names.
        /// </summary>
        Network = 5026,
        Standalone = 5027,
        LowercaseHomeUse = 5028,
        CustomLicenseNetworkStatusAndAssignments = 5050, // "Network status and assignments" 
        ManualSelection = 5051, //                           "Manual selection"
        CustomLicenseSerialNumber = 5052, //                 "Serial number"
        CustomLicenseProductName = 5053, //                  "Product name"
        CustomLicenseExpirationDate = 5054, //               "Expiration date"
        CustomLicenseServerAddress = 5055, //                "Server address"
        CustomLicenseSeats = 5056, //                        "Seats"
        ServerUsersHost = 5057, //                                        Users/Host
        Automatically = 5058, //                            "Automatically"
        CurrentLicenseAssigned = 5059, //                   "Current licence:"
        ApplyTheSelectedLicense = 5060, //                               "Apply the selected license to the current session"
        Refresh = 5061, //                                  "Refresh"
        Apply = 5062,
        LicensesManagedAutomatically = 5063, //             "Licences are managed automatically."
        SetSpecificLicenseForCurrentApplication = 5064, //  "You can set a specific license for the current application from the available ones"
        CurrentLicenseAssigned2 = 5065, //                  "Current license:"
        AboutProductLicense = 5066, //                      "License"
        Commercial = 5067,
        Demo = 5068,
        Educational = 5069,
        Reseller = 5070,
        Internal = 5071,
        Evaluation = 5072,
        HomeUse = 5073,
        CloudFloating = 5074,
        Legacy = 5075,

        CheckValidationInfoTooltips = 5076, //              "Left click on the warning icons to get more information."
        DuplicateServers = 5077, //                         "Duplicate servers detected."
        CheckExclamationMarks = 5078, //                    "Please review the servers following the exclamation marks before saving."
        WantForceSave = 5079, //                            "Would you still like to save?"
        CannotUseServers = 5080, //                         Servers error explanation
        CryptlexServersMayDisappear = 5081,
        ServersSaveIncomplete = 5082,
        InvalidServerAddress = 5083,
        LicenseServerNotDetected = 5084,
        /// <summary>
        /// NetworkError (8548) and InvalidLicenseKey (8554) lie outside every other range, between
        /// the 5000 and 9000 blocks.
        /// </summary>
        NetworkError = 8548,

        InvalidLicenseKey = 8554,

        // New templates used in License manager GUI
        LicenseWizard = 9000,
        Subscription = 9001,

        SaveErrors = 9002,
        ServerStatus = 9003,
        SaveRequestFile = 9004,
        RequestFileGeneratedOk = 9005,
        RequestFileNotGenerated = 9006,
        LoadResponseFile = 9007,

        WantToActivate = 9008,
        HopeEvaluationIsPositive = 9009,
        ContinueEvaluation = 9010,
        EvaluationEndsSoon = 9011,

        Previous = 9012,
        Next = 9013,
        Cancel = 9014,
        Finish = 9015,
        Ok = 9016,

        /// <summary>
        /// LicenseActivationFailed (9017) and LicenseActivationFailedWithError (9018) are separate
        /// from ActivationFailed (11023) and ActivationFailedFollowingError (11110); each name
        /// yields its own id.
        /// </summary>
        LicenseActivationFailed = 9017, 
        LicenseActivationFailedWithError = 9018, 
        OfflineActivationUnknownXmlFileFormat = 9019, 

        TryAgain = 9020,
        LicenseProperlyInstalled = 9021,
        RequestEvaluation = 9022,

        SaveErrorsFile = 9023,

        OfflineActivationWarning = 9024,
        DoYouWishToActivate = 9025,

        LicenseActivationSucceededBut = 9026,

        RegistrationForm = 9027,
        Name = 9028,
        Surname = 9029,
        Email = 9030,
        PhoneNumber = 9031,
        Company = 9032,
        City = 9033,
        ZipCode = 9034,
        Country = 9035,
        Address = 9036,
        Optional = 9037,
        Required = 9038,
        PleaseFillAllRequiredFields = 9039,
        SendForm = 9040,
        ActivateTrial = 9041,
        TrialActivationFailed = 9042,
        ProceedWithActivateTrial = 9043,
        Run = 9044,
        SignInWithWelvidexAccount = 9045,
        SignInWithWelvidexAccountTooltip = 9046,
        Password = 9047,
        ForgotPassword = 9048,
        ShowPassword = 9049,
        HidePassword = 9050,
        SecurityCodeSent = 9051,
        TooManyFailedAttempts = 9052,
        TrialEvaluationFailed = 9053,

        IncorrectCode = 9054,
        ExpiredCode = 9055,
        CodeVerificationForm = 9056,
        ResendCodeIn = 9057,
        ResendCode = 9058,
        EnterSecurityCode = 9059,
        FailedAttempts = 9060,
        JustResendCode = 9061,
        Verify = 9062,
        PleaseEnterCode = 9063,
        CheckSpamFolder = 9064,
        VerifyEmail = 9065,
        AllowWelvidex = 9066,
        UsageTrackingConsentBoxTooltip = 9067,

        Paste = 9068,

        /// <summary>
        /// The 11000 block runs from 11001 to Trial at 11143, and only 11068 and 11070 are unnamed;
        /// AreYouStudent and WelcomeTo sit just past those holes. The next value after the block is
        /// 11144.
        /// </summary>
        ActivateALicense = 11001,
        HaveALicense = 11002,
        ActiveLicenses = 11003,
        Online = 11004,
        InternetRequired = 11005,
        ProductName = 11006,
        Type = 11007,
        DaysLeft = 11008,
        SaveLocation = 11009,
        Generate = 11010,
        Upload = 11011,
        Warning = 11012,
        LicenseUtility = 11013,
        Home = 11014,
        OfflineLicensing = 11015,
        LicenseManager = 11016,
        Return = 11017,
        OnlineDeactivation = 11018,
        GetRequestFileDeactivate = 11019,
        Back = 11020,
        UseOfflineLicense = 11021,
        ActivationDone = 11022,
        ActivationFailed = 11023,
        Result = 11024,
        GenerateOfflineActivationRequest = 11025,
        EnterLicenseKeyBelow = 11026,
        DownloadYourResponseFile = 11027,
        TransferActivationRequestFile = 11028,
        ProceedWithActivation = 11029,
        TypicallyHappensWithinMinutes = 11030,
        ReturnHereUpload = 11031,
        InputOfflineResponseFileActivate = 11032,
        GenerateOfflineDeactivationRequest = 11033,
        Deactivate = 11034,
        TransferDeactivationRequestFile = 11035,
        OfflineDeactivationNoteAnotherMachine = 11036,
        ConfirmWillSend = 11037,
        Lifetime = 11038,
        LicenseDeactivationConfirmation = 11039,
        DeactivationFailed = 11040,
        DeactivationFailedFollowingError = 11041,
        OfflineDeactivation = 11042,
        OfflineDeactivationGenerateWarning = 11043,
        OfflineDeactivationGenerateContinue = 11044,
        ProceedWithDeactivation = 11045,
        InputOfflineResponseFileDeactivate = 11046,
        WannaTryOffline = 11047,
        ConnectToServer = 11048,
        WantToConnect = 11049,
        LocalNetworkAccess = 11050,
        ServerNameRequired = 11051,
        Server = 11052,
        Port = 11053,
        Overwrite = 11054,
        ConnectionDone = 11055,
        ServerConnectionFailed = 11056,
        InvalidIp = 11057,
        InvalidPort = 11058,
        InvalidIpAndPort = 11059,
        ServerAndPortRequired = 11060,
        LicenseInstallationCenter = 11061,
        AlreadyHaveKey = 11062,
        ActivateYourLicense = 11063,
        ConnectToLicenseServer = 11064,
        WantToInstallTrial = 11065,
        InstallTrialLicense = 11066,
        CompleteInformation = 11067,
        AreYouStudent = 11069,
        /// <summary>
        /// WelcomeTo, WelcomeBackTo (11079), Welcome (2081) and WelcomeToInstallationProcess (2045)
        /// are four different ids.
        /// </summary>
        WelcomeTo = 11071,
        ExcitedToOffer = 11072,
        AccessToFeatures = 11073,
        Discover = 11074,
        Excited = 11075,
        NameOfProduct = 11076,
        CompanyName = 11077,
        RunFreeTrial = 11078,
        WelcomeBackTo = 11079,
        ContactUsNow = 11080,
        HaveAQuestion = 11081,
        HalfwayPoint = 11082,
        AnyQuestions = 11083,
        FiveDaysRemaining = 11084,
        LastMinuteAssistance = 11085,
        ExtendYourTrial = 11086,
        ThankYouForExploring = 11087,
        DonTMissOut = 11088,
        Visit = 11089,
        AdvanceInstallation = 11090,
        Greeting = 11091,
        ActivateLicenseTooltip = 11092,
        ActivateLicenseConnectedToInternet = 11093,
        ConnectToServerTooltip = 11094,
        MakeSureYouAreHaveNetworkAccess = 11095,
        InstallTrialTooltip = 11096,
        MakeSureYouAreConnected = 11097,
        Submit = 11098,
        ThankYouForExploringCommercial = 11099,
        RequestHasBeenSent = 11100,

        InvalidEmail = 11101,
        InvalidPassword = 11102,
        InvalidEmailAndPassword = 11103,
        Authentication = 11104,
        SignedInSuccessfully = 11105,
        SignIn = 11106,
        SignOut = 11107,
        SignOutFailed = 11108,
        SignedOutSuccessfully = 11109,
        ActivationFailedFollowingError = 11110,
        Active = 11111,
        StandardLicenses = 11112,
        NamedUserLicenses = 11113,
        AvailableLicenses = 11114,
        SignInOutWhileOffline = 11115,
        /// <summary>
        /// NamedUser (11116) here and LicenseType.NamedUser (4) share only a name; neither value
        /// converts to the other.
        /// </summary>
        NamedUser = 11116,
        CurrentlySignedInAs = 11117,
        OfflineAccess = 11118,
        Offline = 11119,
        ClickToRefresh = 11120,
        DeviceLimitReachedWithPossibilityToFlush = 11121,
        DeviceLimitReachedWithUnlimitedFlushes = 11122,
        FlushDevicesSuggestion = 11123,
        SignOutOfAllDevices = 11124,
        SignOutOfAllDevicesTooltip = 11125,
        ConfirmSignOutOfAllDevices = 11126,
        SignOutAllDevicesFailed = 11127,
        CloudFloatingLicenses = 11128,
        Release = 11129,
        LicenseReleaseConfirmation = 11130,
        ShowOlderMWFLicense = 11131,
        ShowOlderMWFLicenseTooltip = 11132,
        AdditionalMWFLicensesFound = 11133,
        NoAdditionalMWFLicensesFound = 11134,
        MWFLicensesError = 11135,
        Loading = 11136,
        B2CLoginTimedOut = 11137,
        B2CLoginTimedOutB2CDomainUnreachable = 11138,
        B2CLoginTimedOutOffline = 11139,
        ServerAddress = 11140,
        LicenseServerUpdatedSuccessfully = 11141,
        Suspended = 11142,
        /// <summary>
        /// Trial is 11143, the highest value in the enum. It is distinct from TrialActivation
        /// (2222) and from LicenseType.Trial, which is 2.
        /// </summary>
        Trial = 11143,
    };

    /// <summary>
    /// Because state_auto is 0, default(stateOptionAutoManual) and an unset field of this type read
    /// as automatic. IGatherData.GetStatusAutomatically returns this type.
    /// </summary>
    public enum stateOptionAutoManual
    {
        state_auto = 0,
        state_manual = 1
    };
}
