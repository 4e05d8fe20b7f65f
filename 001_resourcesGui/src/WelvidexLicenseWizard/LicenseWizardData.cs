/*
 * Holds the state and drives the navigation of a modal, multi-page license wizard. The windows
 * bind to its properties and commands, and its action methods close one window and open the next
 * with ShowDialog, so each step runs nested inside the previous dialog call. Start picks the first
 * page, InitCommands rebuilds the command set for the current window, and Next and Back dispatch
 * on the current window's type. Activation, trial signup and server registration are handed to the
 * ILicenseWrapperManager and the floating server workflow, whose results land in Activated and the
 * activation error fields. Trial email verification keeps its countdowns and attempt counters in
 * the shared TrialValidationData, driven by DispatcherTimer ticks on the UI thread.
 */
using Microsoft.Win32;
using resourcesGui.Network;
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Globalization;
using System.Linq;
using System.Reflection;
using System.Windows;
using System.Windows.Forms;
using System.Windows.Media;
using System.Windows.Media.Imaging;
using System.Windows.Threading;

namespace resourcesGui.WelvidexLicenseWizard
{
    /// <summary>
    /// Serves as the shared data context for every wizard window, and each window receives this
    /// instance in its constructor. Setters raise change notifications through DataContextBase;
    /// setters whose value feeds computed properties also notify those dependents. ITranslator is
    /// met by routing every string lookup through LicenseGUIManager with the current license
    /// manager.
    /// </summary>
    public class LicenseWizardData : DataContextBase, ITranslator
    {
        // Field to store the file path of the image
        string customImagePath;

        /// <summary>
        /// Banner image shown by the windows. It is filled by InitCustomImage when Start runs, and
        /// the CustomImage setter does not raise a change notification.
        /// </summary>
        ImageSource customImage;

        string applicationName = string.Empty;

        string applicationVersion = string.Empty;

        /// <summary>
        /// Days left on the current license or trial. A negative value means the end has passed,
        /// which EndOfTrial and StrRemainingDays treat as nothing remaining.
        /// </summary>
        int remainingDays;

        bool expired;

        /// <summary>
        /// Fallback trial length used when no license manager is given; otherwise the constructor
        /// replaces trialDuration with the manager's value.
        /// </summary>
        const int defaultTrialDuration = 15;

        int trialDuration = defaultTrialDuration;

        /// <summary>
        /// Threshold in days at or below which CloseToExpiration turns true; the constructor
        /// replaces it with the manager's value when a manager exists.
        /// </summary>
        int closeToExpirationDays = 10;

        /// <summary>
        /// Set once by the constructor; it switches many texts between trial or evaluation wording
        /// and commercial wording.
        /// </summary>
        bool currentlyUnderTrialOrEvaluation;

        CloseToExpirationAction closeToExpirationAction;
        /// <summary>
        /// Built in the constructor from this instance and the two server repositories;
        /// RegisterFloatingServer hands saving to it.
        /// </summary>
        readonly FloatingServerWorkflow floatingServerWorkflow;

        LicenseType type;

        ActivationType activationType;

        BadConnectionOptions badConnectionOption;

        string activationKey = string.Empty;

        string serialNumber = string.Empty;

        string requestFilePath = string.Empty;

        string responseFilePath = string.Empty;

        string responseExpirationDate = string.Empty;

        /// <summary>
        /// Set by the ActivationKey setter from the manager's key check; it makes a Standalone
        /// license count as UsingFlex.
        /// </summary>
        bool hasFlexKey;

        /// <summary>
        /// Recomputed by the ResponseFilePath setter each time a response file path is assigned.
        /// </summary>
        bool hasFlexXmlResponse;

        /// <summary>
        /// Chooses where Back goes from a failed result page: true reopens the server registration
        /// page, false the license activation page. Activate clears it on failure,
        /// RegisterFloatingServer's callback clears it on success, and Back sets it to true again
        /// after each use.
        /// </summary>
        bool failedRegisterServer = true;

        /// <summary>
        /// Pending follow-up action. Its setter also decides whether this instance is published
        /// through the static LastWizardData.
        /// </summary>
        RequiredGUIActionFromFlex requiredGUIActionFromFlex;

        bool activated;

        ILicenseWrapperManager licenseManager;

        LicenseWizardBaseWindow currentWindow;

        /// <summary>
        /// Each command is null while the current window does not offer that action. InitCommands
        /// assigns them, and the Has* properties expose the null checks to the views.
        /// </summary>
        MVVMCommand? cancelCommand, nextCommand, backCommand, finishCommand;

        MVVMCommand? activateLicenseCommand, registerServerCommand, resendCodeCommand, contactUsNowCommand, generateRequestCommand, loadResponseCommand, trialCommand, namedUserCommand, requestEvaluationLicenseCommand;

        UserInfoCs? userInfo;

        string? activationErrorMessage;

        CryptlexActivationErrorIds activationErrorId;

        /// <summary>
        /// End point of the progress arc on the trial page, computed by
        /// CalculateCurrentLoadingPoint; it stays at the origin until then.
        /// </summary>
        Point currentLoadingPoint = new Point(0, 0);

        /// <summary>
        /// Start point of the arc. CalculateCurrentLoadingPoint moves its Y to 2 when more than
        /// half the trial remains, in step with the end point.
        /// </summary>
        Point startLoadingPoint = new Point(75.01, 0);

        /// <summary>
        /// Whether the arc spans more than half the circle. It starts true, and
        /// CalculateCurrentLoadingPoint sets it false once at most half the trial remains.
        /// </summary>
        bool isLoadingCircleLargeArc = true;

        TrialValidationData? trialValidationData;

        /// <summary>
        /// Static reference to the most recent instance that still has a pending
        /// RequiredGUIActionFromFlex, so it stays reachable after the dialog returns; it is cleared
        /// whenever the action is set back to None.
        /// </summary>
        static LicenseWizardData? lastWizardData;

        /// <summary>
        /// Reads the title from the current window, and is empty before any window exists.
        /// </summary>
        public string Title => currentWindow?.GetTitle() ?? string.Empty;

        public string ApplicationName
        {
            get => applicationName;
            set
            {
                applicationName = value;
                FirePropertyChanged(nameof(ApplicationName));
            }
        }

        public string ApplicationVersion
        {
            get => applicationVersion;
            set
            {
                applicationVersion = value;
                FirePropertyChanged(nameof(ApplicationVersion));
            }
        }

        public ImageSource CustomImage
        {
            get => customImage;
            set => customImage = value;
        }

        /// <summary>
        /// The setter bypasses change notifications. InitCommands and the label properties such as
        /// StrNext and StrBack read whichever window is stored here.
        /// </summary>
        public LicenseWizardBaseWindow CurrentWindow
        {
            get => currentWindow;
            set => currentWindow = value;
        }

        public int RemainingDays
        {
            get => remainingDays;
            set
            {
                remainingDays = value;
                // Changing the day count alters every threshold-based flag and text below, so all
                // of them are notified together. Setting the field directly, as ActivateTrial
                // does, skips these notifications.
                FirePropertiesChanged(nameof(RemainingDays), nameof(CloseToExpiration), nameof(CloseToEvaluationEnd), nameof(StrInfoAboutRemainingTime), nameof(StrContactWelvidex), nameof(StartsWithCloseToExpirationWindow), nameof(HasLessThan5Days), nameof(EndOfTrial));
            }
        }

        public bool Expired => expired;

        /// <summary>
        /// True only inside the warning window and never after expiry. With closeToExpirationDays
        /// at 10, values 0 through 10 give true, while 11 or -1 give false.
        /// </summary>
        public bool CloseToExpiration => !Expired && remainingDays <= closeToExpirationDays && remainingDays >= 0;

        public bool CloseToEvaluationEnd => CloseToExpiration && currentlyUnderTrialOrEvaluation;

        /// <summary>
        /// Also true for zero and negative counts, since only the upper bound is tested.
        /// </summary>
        public bool HasLessThan5Days => remainingDays < 5;

        public bool EndOfTrial => remainingDays < 0;

        /// <summary>
        /// MoveBackToInitialWindow uses this to decide whether the wizard opens on the expiry page.
        /// Any trial or evaluation license qualifies regardless of the days left.
        /// </summary>
        public bool StartsWithCloseToExpirationWindow => Expired || CloseToExpiration || CurrentlyUnderTrialOrEvaluation;

        /// <summary>
        /// The trial length is halved with integer division. With a 15-day trial, 15 / 2 is 7, so
        /// Start opens the trial page only while 8 or more days remain.
        /// </summary>
        public bool StartsWithTrialActivatedWindow => currentlyUnderTrialOrEvaluation && remainingDays > trialDuration / 2;

        public CloseToExpirationAction CloseToExpirationAction
        {
            get => closeToExpirationAction;
            set
            {
                closeToExpirationAction = value;
                FirePropertiesChanged(nameof(CloseToExpirationAction));
            }
        }

        public bool CurrentlyUnderTrialOrEvaluation => currentlyUnderTrialOrEvaluation;

        /// <summary>
        /// False when there is no license manager, because the null-conditional result never equals
        /// true.
        /// </summary>
        public bool IsTrialAllowed => licenseManager?.IsTrialAllowed() == true;

        /// <summary>
        /// Network licensing stays available when no manager exists or when IsLMLicenseConfigured
        /// returns false.
        /// </summary>
        public bool IsNetworkAllowed => licenseManager == null || licenseManager?.IsLMLicenseConfigured() == false;

        public string ActivationKey
        {
            get => activationKey;
            set
            {
                // Input is trimmed before it is stored. The key is rechecked on every change, so
                // hasFlexKey, and with it UsingFlex, follows the typed key; without a manager
                // hasFlexKey becomes false.
                activationKey = value.Trim();
                hasFlexKey = licenseManager?.CheckFlexActivationKey(activationKey) == true;
                FirePropertiesChanged(nameof(ActivationKey), nameof(UsingFlex));
            }
        }

        public string SerialNumber
        {
            get => serialNumber;
            set
            {
                // Trimmed like the activation key, so pasted whitespace does not reach the
                // activation calls.
                serialNumber = value.Trim();
                FirePropertyChanged(nameof(SerialNumber));
            }
        }

        public FloatingServerWorkflow FloatingServerWorkflow => floatingServerWorkflow;

        public bool IsSignInAllowed
        {
            get
            {
                string existingUserAuthToken;
                // Allowed when the manager already has an authenticated session or reports an
                // existing user. The token returned through the out parameter is not used here.
                return licenseManager != null && (licenseManager.IsAuthenticated() || licenseManager.GetExistingUser(out existingUserAuthToken));
            }
        }

        public bool IsLoadingCircleLargeArc
        {
            get => isLoadingCircleLargeArc;
            set
            {
                isLoadingCircleLargeArc = value;
                FirePropertyChanged(nameof(IsLoadingCircleLargeArc));
            }
        }

        public LicenseType Type
        {
            get => type;
            set
            {
                type = value;
                // Type feeds UsingFlex and Network, so both are notified together with it.
                FirePropertiesChanged(nameof(Type), nameof(UsingFlex), nameof(Network));
            }
        }

        public bool Network => type is LicenseType.Network;

        public ActivationType ActivationType
        {
            get => activationType;
            set
            {
                activationType = value;
                // OfflineActivation is derived from this value, so it is notified alongside.
                FirePropertiesChanged(nameof(ActivationType), nameof(OfflineActivation));
            }
        }
        public bool OfflineActivation
        {
            get => activationType is ActivationType.Offline;
            set
            {
                // Maps the boolean onto ActivationType and assigns only when the value differs, so
                // writing the same value raises no extra notifications.
                var newVal = value ? ActivationType.Offline : ActivationType.Online;
                if (newVal != activationType)
                    ActivationType = newVal;
            }
        }

        public BadConnectionOptions BadConnectionOption
        {
            get => badConnectionOption;
            set
            {
                badConnectionOption = value;
                FirePropertyChanged(nameof(BadConnectionOption));
            }
        }

        public string RequestFilePath
        {
            get => requestFilePath;
            set
            {
                requestFilePath = value;
                FirePropertyChanged(nameof(RequestFilePath));
            }
        }

        public string ResponseFilePath
        {
            get => responseFilePath;
            set
            {
                responseFilePath = value;
                // The previous expiration date is cleared first. The validation call below may
                // fill it through its ref argument, and Next later parses it to warn before an
                // offline activation; a blank path skips validation entirely.
                responseExpirationDate = string.Empty;
                hasFlexXmlResponse = !string.IsNullOrWhiteSpace(responseFilePath) && !licenseManager.ValidateCryptlexOfflineResponse(responseFilePath, ref responseExpirationDate);
                FirePropertyChanged(nameof(ResponseFilePath));
            }
        }

        public bool UsingFlex
        {
            // NamedUser never counts. Standalone counts only when the entered key passed the
            // manager's check.
            get =>
                type is LicenseType.Network || type is LicenseType.Evaluation || type is LicenseType.Trial || (type is LicenseType.Standalone && hasFlexKey);
        }

        /// <summary>
        /// Many command rules in InitCommands depend on this flag, but changing it notifies only
        /// itself, so InitCommands has to run again for command availability to follow.
        /// </summary>
        public bool Activated
        {
            get => activated;
            set
            {
                activated = value;
                FirePropertyChanged(nameof(Activated));
            }
        }

        public RequiredGUIActionFromFlex RequiredGUIActionFromFlex
        {
            get => requiredGUIActionFromFlex;
            set
            {
                requiredGUIActionFromFlex = value;
                // Any value other than None publishes this instance as LastWizardData; None clears
                // it.
                lastWizardData = requiredGUIActionFromFlex != RequiredGUIActionFromFlex.None ? this : null;
                FirePropertyChanged(nameof(RequiredGUIActionFromFlex));
            }
        }

        public string DisplayEmail
        {
            get
            {
                // Returns the address wrapped as " (address).", shortening the local part so that
                // the shown address fits in 40 characters.
                string email = UserInfo?.EMail ?? string.Empty;
                // Blank addresses, addresses without @ and addresses of 40 characters or fewer are
                // shown whole.
                if (string.IsNullOrWhiteSpace(email) || !email.Contains('@') || email.Length <= 40)
                    return $" ({email}).";

                int atIndex = email.IndexOf('@');
                string localPart = email.Substring(0, atIndex);
                string domainPart = email.Substring(atIndex + 1);

                // Worked example: a 45-character address with an 11-character domain leaves 40 -
                // 15 = 25 characters for the local part, shown as those 25 characters, then "...@"
                // and the domain. Because the address exceeds 40 characters, its local part is
                // always longer than availableLength here, so the Substring call stays in range.
                int availableLength = 40 - ("...@" + domainPart).Length;
                // A domain of 36 characters or more leaves no room, so only the domain is kept.
                if (availableLength <= 0)
                    return $" (...@{domainPart}).";

                string truncatedLocalPart = localPart.Substring(0, availableLength);
                return $" ({truncatedLocalPart}...@{domainPart}).";
            }
        }

        public ILicenseWrapperManager? LicenseWrapperManager => licenseManager;

        public MVVMCommand? CancelCommand => cancelCommand;

        public MVVMCommand? NextCommand => nextCommand;

        public MVVMCommand? BackCommand => backCommand;

        public MVVMCommand? FinishCommand => finishCommand;

        public MVVMCommand? TrialCommand => trialCommand;

        public MVVMCommand? NamedUserCommand => namedUserCommand;

        public MVVMCommand? RequestEvaluationLicenseCommand => requestEvaluationLicenseCommand;

        public MVVMCommand? ActivateLicenseCommand => activateLicenseCommand;

        public MVVMCommand? RegisterServerCommand => registerServerCommand;

        public MVVMCommand? ContactUsNowCommand => contactUsNowCommand;

        public MVVMCommand? ResendCodeCommand => resendCodeCommand;

        public bool HasCancelCommand => cancelCommand != null;

        public bool HasNextCommand => nextCommand != null;

        public bool HasBackCommand => backCommand != null;

        public bool HasFinishCommand => finishCommand != null;

        public bool HasTrialCommand => trialCommand != null;

        public bool HasNamedUserCommand => namedUserCommand != null;

        /// <summary>
        /// Empty string when no error is set.
        /// </summary>
        public string ActivationErrorMessage => activationErrorMessage ?? string.Empty;

        /// <summary>
        /// True only for a non-blank error message, independent of ActivationErrorId.
        /// </summary>
        public bool HasActivationError => !string.IsNullOrWhiteSpace(activationErrorMessage);

        public CryptlexActivationErrorIds ActivationErrorId => activationErrorId;

        public MVVMCommand? GenerateRequestCommand => generateRequestCommand;

        public MVVMCommand? LoadResponseCommand => loadResponseCommand;

        public string AdvanceInstallationLink
        {
            get
            {
                // Uses the manager's token at index 16 when it is not empty, otherwise a fixed
                // fallback address.
                var token = licenseManager.GetToken(16);
                if (string.IsNullOrEmpty(token))
                {
                    return "https://vendor.example/advance-installation/";
                }
                return token;
            }
        }

        public string AdvantageLink => "https://portal.vendor.example";

        public UserInfoCs? UserInfo => userInfo;

        public TrialValidationData? TrialValidationData => trialValidationData;

        /// <summary>
        /// Static accessor for the instance recorded by the RequiredGUIActionFromFlex setter; null
        /// when no action is pending.
        /// </summary>
        public static LicenseWizardData? LastWizardData => lastWizardData;

        /// <summary>
        /// Stored per Windows user in the registry. Only a stored value that parses to 0 disables
        /// tracking, so a missing key, a missing value or unparseable text all read as enabled.
        /// </summary>
        public static bool EnabledTracking
        {
            get
            {
                using (RegistryKey key = Registry.CurrentUser.OpenSubKey("Software\\Welvidex\\License Manager\\"))
                {
                    object statistics = key?.GetValue("statistics");
                    if (statistics != null && int.TryParse(statistics.ToString(), out int statisticsValue) && statisticsValue == 0)
                        return false;
                }
                return true;
            }
            set
            {
                // CreateSubKey opens or creates the key, and the flag is written as a DWORD of 1
                // or 0, which the getter parses back.
                using (RegistryKey key = Registry.CurrentUser.CreateSubKey("Software\\Welvidex\\License Manager\\"))
                {
                    key.SetValue("statistics", value ? 1 : 0, RegistryValueKind.DWord);
                }
            }
        }

        /// <summary>
        /// The order of steps matters. licenseManager is stored before the workflow, user info and
        /// trial data are built from this instance. The manager's trial length and threshold are
        /// then loaded, and only after that do InitRemainingDays and InitLastKeyAndSerial run
        /// through setters that call the manager and notify dependents.
        /// </summary>
        public LicenseWizardData(string applicationName, string applicationVersion, string customImagePath, ILicenseWrapperManager licenseManager, FloatingServerRepositoryProvider floatingServerRepositoryProvider, bool currentlyUnderTrialOrEvaluation, bool expired)
        {
            this.applicationName = applicationName;
            this.applicationVersion = applicationVersion;
            this.customImagePath = customImagePath;
            this.licenseManager = licenseManager;
            this.currentlyUnderTrialOrEvaluation = currentlyUnderTrialOrEvaluation;
            this.expired = expired;
            floatingServerWorkflow = new FloatingServerWorkflow(this, GetFloatingServerRepositories(floatingServerRepositoryProvider));
            userInfo = new UserInfoCs(this);
            trialValidationData = new TrialValidationData(this);

            // With no manager, the defaults of 15 and 10 days stay in place.
            if (licenseManager != null)
            {
                trialDuration = licenseManager.GetTrialDuration();
                closeToExpirationDays = licenseManager.GetCloseToExpirationDays();
            }

            InitRemainingDays();
            InitLastKeyAndSerial();
        }

        /// <summary>
        /// Lazy iterator: the provider's two manager getters run only when the workflow enumerates
        /// the sequence, and they are yielded in this fixed order.
        /// </summary>
        private IEnumerable<IFloatingServerRepository> GetFloatingServerRepositories(FloatingServerRepositoryProvider floatingServerRepositoryProvider)
        {
            yield return floatingServerRepositoryProvider.GetNetworkFlexeraServersManager();
            yield return floatingServerRepositoryProvider.GetNetworkCryptlexServersManager();
        }

        /// <summary>
        /// Name of the running assembly, used to build the pack URI of the embedded default banner.
        /// </summary>
        public static string AssemblyName => Assembly.GetExecutingAssembly()?.GetName()?.Name ?? string.Empty;

        /// <summary>
        /// Called from Start before the first window is shown. A custom path is tried first, and
        /// any exception from building its URI or bitmap is swallowed, so the embedded banner is
        /// used instead and a bad custom path never leaves customImage unset.
        /// </summary>
        public void InitCustomImage()
        {
            bool useDefaultImage = true;
            if (!string.IsNullOrEmpty(customImagePath))
            {
                try
                {
                    customImage = new BitmapImage(new Uri(customImagePath));
                    useDefaultImage = false;
                }
                catch
                {
                    // If loading the specified image fails, we'll fall back to the default
                }
            }

            if (useDefaultImage)
            {
                // Set a default image if not shown
                customImage = new BitmapImage(new Uri("pack://application:,,,/" + AssemblyName + ";component/WelvidexLicenseWizard/Images/BannerFull.png"));
            }
        }

        /// <summary>
        /// Reads the manager's token at index 14 and, when it parses as an integer, stores it
        /// through RemainingDays so that dependents are notified. A missing or unparseable token
        /// leaves the days at 0.
        /// </summary>
        void InitRemainingDays()
        {
            if (licenseManager != null && int.TryParse(licenseManager.GetToken(14), out int days))
            {
                RemainingDays = days;
            }
        }

        /// <summary>
        /// Computes the end point of the remaining-time arc on a circle centred at (75, 75). The
        /// position uses radius / 2, an effective radius of 75, and the circumference cancels out,
        /// so arcDegree is simply the remaining fraction times 360.
        /// </summary>
        void CalculateCurrentLoadingPoint()
        {
            // Radius for a path with StrokeThickness = 15
            double radius = 150;

            // Center of the arc
            Point center = new Point(75, 75);

            // Circumference
            double circumference = Math.PI * 2 * radius;

            // Positive remaining days
            double actualRemainingDays = Math.Max(remainingDays, 0);

            // Negative days were clamped to 0 above, and a zero trial length yields 0 instead of a
            // division by zero.
            double remainingDaysPercentage = trialDuration != 0 ? actualRemainingDays / trialDuration : 0;

            // Arc length
            double arcLength = circumference * remainingDaysPercentage;

            // Arc degree
            double arcDegree = arcLength * 360 / circumference;

            // Subtracting from 90 degrees starts the arc at the top of the circle, and the flipped
            // y below makes growing degrees move clockwise on screen. Worked example:
            // trialDuration 15 and remainingDays 10 give 10/15 of 360 = 240 degrees, an angle of
            // -150 degrees, so x = 75 + cos(-150°)·75 ≈ 10.05 and y = 75 - sin(-150°)·75 = 112.5.
            double angleInRadians = (90 - arcDegree) * Math.PI / 180;

            double xStartPos = center.X + Math.Cos(angleInRadians) * radius / 2;
            double yStartPos = center.Y - Math.Sin(angleInRadians) * radius / 2;

            // Integer division again: with a 15-day trial, 7 days or fewer mark the arc as small.
            // The example above has 10 days and takes the other branch, moving the start Y to 2
            // and the end y to 114.5.
            if (actualRemainingDays <= trialDuration / 2)
            {
                isLoadingCircleLargeArc = false;
            }

            else
            {
                startLoadingPoint.Y = 2; // Compensate StrokeThickness
                yStartPos += 2; // Same
            }

            // The fields are set directly without change notifications, so both callers run this
            // before constructing TrialActivatedWindow.
            currentLoadingPoint = new Point(xStartPos, yStartPos);
        }

        /// <summary>
        /// Prefills the key and serial only when the manager returns a last pair, accepts the key
        /// as a valid previously deactivated one, and the serial is non-empty. The ActivationKey
        /// setter then trims the key and recomputes hasFlexKey.
        /// </summary>
        void InitLastKeyAndSerial()
        {
            string lastActivationKey = null;
            string lastSerial = null;
            if (licenseManager != null && licenseManager.GetLastActivationKeyAndSerial(ref lastActivationKey, ref lastSerial) && licenseManager.IsValidLastDeactivatedKey(lastActivationKey) && !string.IsNullOrEmpty(lastSerial))
            {
                ActivationKey = lastActivationKey;
                SerialNumber = lastSerial;
            }
        }

        /// <summary>
        /// Rebuilds every command from the current window type and the Activated flag, so it must
        /// run again after either changes for the views to see the new set. Commands the window
        /// does not offer stay null, which the Has* properties expose. The offline request and
        /// response commands are created for every window.
        /// </summary>
        public void InitCommands()
        {
            // Cancel from these pages always asks for confirmation before closing.
            cancelCommand = CurrentWindow is LicenseTypeWindow || CurrentWindow is LicenseActivationWindow || CurrentWindow is GenerateOfflineRequestWindow || currentWindow is EvaluationRequestWindow || currentWindow is RegisterServerWindow ? new MVVMCommand(_ => Cancel(true)) : null;
            nextCommand = CurrentWindow is LicenseTypeWindow || CurrentWindow is LicenseActivationWindow || CurrentWindow is GenerateOfflineRequestWindow || currentWindow is EvaluationRequestWindow || currentWindow is RegisterServerWindow || currentWindow is TrialVerificationWindow ? new MVVMCommand(_ => Next()) : null;
            // On the result page, Back is offered only after a failed activation, where StrBack
            // relabels it as a retry.
            backCommand = CurrentWindow is LicenseActivationWindow || CurrentWindow is EvaluationRequestWindow || CurrentWindow is RegisterServerWindow || (currentWindow is ActivationResultWindow && !Activated) || currentWindow is TrialVerificationWindow ? new MVVMCommand(_ => Back()) : null;
            finishCommand = CurrentWindow is ActivationResultWindow || CurrentWindow is TrialActivatedWindow || CurrentWindow is CloseToExpirationWindow ? new MVVMCommand(_ => Finish()) : null;
            generateRequestCommand = new MVVMCommand(_ => GenerateRequestForOfflineActivation());
            loadResponseCommand = new MVVMCommand(_ => LoadResponseForOfflineActivation());
            trialCommand = CurrentWindow is LicenseTypeWindow ? new MVVMCommand(_ => LaunchTrialForm()) : null;
            namedUserCommand = CurrentWindow is LicenseTypeWindow ? new MVVMCommand(_ => AttemptAuthentication()) : null;
            requestEvaluationLicenseCommand = CurrentWindow is CloseToExpirationWindow || CurrentWindow is TrialActivatedWindow ? new MVVMCommand(_ => RequestEvaluationLicense()) : null;
            // On the expiry page, activation is offered only while nothing has been activated in
            // this session.
            activateLicenseCommand = CurrentWindow is LicenseTypeWindow || (CurrentWindow is CloseToExpirationWindow && !Activated) ? new MVVMCommand(_ => LaunchLicenseActivation()) : null;
            registerServerCommand = CurrentWindow is LicenseTypeWindow && !Activated ? new MVVMCommand(_ => LaunchRegisterServer()) : null;
            contactUsNowCommand = CurrentWindow is CloseToExpirationWindow ? new MVVMCommand(_ => LaunchContactUsNow()) : null;
            resendCodeCommand = CurrentWindow is TrialVerificationWindow ? new MVVMCommand(_ => ResendCode()) : null;

            FirePropertiesChanged(nameof(CancelCommand), nameof(NextCommand), nameof(BackCommand), nameof(FinishCommand), nameof(HasCancelCommand), nameof(HasNextCommand), nameof(HasBackCommand), nameof(HasFinishCommand), nameof(GenerateRequestCommand), nameof(LoadResponseCommand), nameof(TrialCommand), nameof(NamedUserCommand), nameof(ActivateLicenseCommand), nameof(RegisterServerCommand), nameof(HasTrialCommand), nameof(HasNamedUserCommand), nameof(RequestEvaluationLicenseCommand), nameof(ContactUsNowCommand), nameof(ResendCodeCommand));
        }

        /// <summary>
        /// Delegates to LicenseGUIManager with this wizard's manager and passes fallbackString
        /// through unchanged.
        /// </summary>
        public string Translate(TranslatableStringIds stringId, string fallbackString = "")
        {
            return LicenseGUIManager.Translate(licenseManager, stringId, fallbackString);
        }

        #region Actions

        /// <summary>
        /// Opens the first page: the trial page while more than half the trial remains, else the
        /// expiry page or the type chooser.
        /// </summary>
        public void Start()
        {
            // The banner is loaded before any window is constructed, so the first page already has
            // it.
            InitCustomImage();
            // A running trial with more than half its length left opens the trial page, whose arc
            // must be computed before the window is built.
            if (StartsWithTrialActivatedWindow)
            {
                CalculateCurrentLoadingPoint();
                currentWindow = new TrialActivatedWindow(this);
            }
            else
            {
                MoveBackToInitialWindow();
            }
            // Returns only after this dialog, and every dialog opened from its handlers, has
            // closed.
            currentWindow.ShowDialog();
        }

        /// <summary>
        /// With ask set, a No answer keeps the wizard open, and Yes also clears any pending
        /// RequiredGUIActionFromFlex. On every path that continues, Activated is reset to false
        /// before the window closes, so callers see the wizard as not activated.
        /// </summary>
        void Cancel(bool ask)
        {
            if (ask)
            {
                if (System.Windows.Forms.MessageBox.Show(StrWannaLeave, currentWindow.Title, MessageBoxButtons.YesNo, MessageBoxIcon.Exclamation) == System.Windows.Forms.DialogResult.No)
                {
                    return;
                }
                RequiredGUIActionFromFlex = RequiredGUIActionFromFlex.None;
            }
            Activated = false;
            currentWindow?.Close();
        }

        /// <summary>
        /// Advances from whichever window is current. The pending required action is cleared first
        /// on every branch, including branches that then stay on the same page.
        /// </summary>
        void Next()
        {
            RequiredGUIActionFromFlex = RequiredGUIActionFromFlex.None;
            if (currentWindow is LicenseTypeWindow)
            {
                // Standalone and any unlisted type go to key activation.
                switch (type)
                {
                    case LicenseType.Network:
                        LaunchRegisterServer();
                        break;

                    case LicenseType.Evaluation:
                        LaunchRegistrationForm();
                        break;

                    case LicenseType.Trial:
                        LaunchTrialForm();
                        break;

                    case LicenseType.NamedUser:
                        AttemptAuthentication();
                        break;

                    case LicenseType.Standalone:
                    default:
                        LaunchLicenseActivation();
                        break;
                }
            }
            else if (currentWindow is LicenseActivationWindow)
            {
                // Show warning only when trying to activate and the response has an expiration date
                if (OfflineActivation && !string.IsNullOrWhiteSpace(responseExpirationDate) && DateTime.TryParse(responseExpirationDate, out DateTime dt))
                {
                    // The date comes from responseExpirationDate, filled when the response file
                    // was chosen. It is parsed with the current culture and shown as day, month
                    // name and year with the time. Answering No stays on the page without
                    // activating.
                    if (System.Windows.Forms.MessageBox.Show($"{StrOfflineActivationWarning}{Environment.NewLine}{dt.ToString("dd-MMM-yyyy HH:mm")}{Environment.NewLine}{StrDoYouWishToActivate}", currentWindow.Title, MessageBoxButtons.YesNo, MessageBoxIcon.Exclamation) == System.Windows.Forms.DialogResult.No)
                    {
                        return;
                    }
                }

                // The activation page closes before Activate opens the result page.
                currentWindow.Close();
                Activate();
            }
            else if (currentWindow is GenerateOfflineRequestWindow)
            {
                currentWindow.Close();
                // RetryConnection goes back through TryActivate, while generating a request or
                // cancelling both leave Activated false.
                switch (badConnectionOption)
                {
                    case BadConnectionOptions.RetryConnection:
                        TryActivate();
                        break;

                    case BadConnectionOptions.GenerateOfflineRequest:
                        GenerateRequestForOfflineActivation();
                        Activated = false;
                        break;

                    case BadConnectionOptions.Cancel:
                    default:
                        Activated = false;
                        break;
                }
            }
            else if (currentWindow is EvaluationRequestWindow)
            {
                // A false result from Validate blocks the step and keeps the form open.
                if (userInfo?.Validate() == false) // all fields are not completed
                {
                    System.Windows.Forms.MessageBox.Show(StrPleaseFillAllRequiredFields, StrRegistrationForm, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                    return;
                }
                // Only the presence of an @ sign is checked here.
                if (userInfo?.EMail.Contains("@") == false)
                {
                    System.Windows.Forms.MessageBox.Show(StrInvalidEmail, StrRegistrationForm, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                    return;
                }

                // Reset when user input is accepted
                userInfo.InvalidatedAtLeastOnce = false;

                // A trial needs a verified email: the code is mailed, its expiry deadline is set
                // and the verification page opens. When the manager reports the address as
                // unreachable, verification is skipped and the trial is activated at once.
                if (type == LicenseType.Trial)
                {
                    userInfo.IsTrial = true;
                    if (licenseManager.IsUnreachableEmail(userInfo.EMail))
                    {
                        ValidateTrialCode(true);
                        ActivateTrial();
                    }
                    else
                    {
                        bool sendEvaluationRequest = SendEvaluationRequest();
                        if (sendEvaluationRequest)
                        {
                            StartCodeExpirationTimer();
                            LaunchTrialVerificationWindow();
                        }
                        else
                        {
                            // Sending failed, so the user stays on the registration form after the
                            // error message.
                            System.Windows.Forms.MessageBox.Show(trialValidationData.StrTrialEvaluationFailed, string.Empty, MessageBoxButtons.OK, MessageBoxIcon.Error);
                        }
                    }
                }
                else
                {
                    // skip trial and contact limitless
                    if (!IsTrialAllowed)
                    {
                        // Without trial permission, the request is sent as a non-trial evaluation
                        // request and the wizard finishes whether or not sending succeeded; the
                        // confirmation appears only on success.
                        userInfo.IsTrial = false;
                        if (SendEvaluationRequest())
                        {
                            System.Windows.Forms.MessageBox.Show(StrRequestHasBeenSent, currentWindow.GetTitle(), MessageBoxButtons.OK, MessageBoxIcon.Information);
                        }
                        Finish();
                    }
                }
            }
            else if (currentWindow is TrialVerificationWindow)
            {
                // The check-your-email banner is hidden before any result is shown.
                trialValidationData.ShowVerifyEmailMessage = false;

                // Expiry is checked before the code, so an expired code is never sent for
                // validation.
                if (trialValidationData.IsTrialCodeExpired)
                {
                    System.Windows.Forms.MessageBox.Show(trialValidationData.StrExpiredCode, string.Empty, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                }
                else
                {
                    bool verified = ValidateTrialCode();

                    if (verified)
                    {
                        // A correct code clears the failure counter before the trial is activated.
                        trialValidationData.FailedAttempts = 0;
                        ActivateTrial();
                    }
                    else
                    {
                        System.Windows.Forms.MessageBox.Show(trialValidationData.StrIncorrectTrialVerificationCode, string.Empty, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        // The counter lives in TrialValidationData, so it survives between
                        // attempts until a success or the lockout resets it.
                        trialValidationData.FailedAttempts++;

                        // On the fifth wrong code the input locks for five minutes. The resend
                        // countdown is zeroed, the entered code and digits are cleared, and
                        // resending stays disabled until the lock ends.
                        if (trialValidationData.FailedAttempts >= 5)
                        {
                            System.Windows.Forms.MessageBox.Show(trialValidationData.StrTooManyFailedAttempts, string.Empty, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                            StartCountdownForFailedAttempts();

                            // Stop resend code countdown if running
                            trialValidationData.RemainingSeconds = 0;
                            trialValidationData.TrialVerificationCode = string.Empty;
                            trialValidationData.CanResendCode = false;

                            // Reset all digits
                            trialValidationData.ResetAllDigits();                         
                        }
                    }
                }
            }
            else if (currentWindow is RegisterServerWindow)
            {
                // Registration is handed to the workflow, and the result page opens only through
                // the callback passed to it.
                RegisterFloatingServer();
            }
        }

        /// <summary>
        /// Goes back one step. Each branch closes the current window before showing its replacement
        /// with ShowDialog.
        /// </summary>
        void Back()
        {
            // The form pages return to the initial page, which MoveBackToInitialWindow picks by
            // the expiry and trial state.
            if (currentWindow is LicenseActivationWindow || currentWindow is EvaluationRequestWindow || currentWindow is RegisterServerWindow)
            {
                currentWindow.Close();
                MoveBackToInitialWindow();
                currentWindow.ShowDialog();
            }
            else if (currentWindow is ActivationResultWindow && !Activated)
            {
                currentWindow.Close();
                // After a failed result, named-user sign-in restarts from the initial page.
                // Otherwise failedRegisterServer picks the page: after a failed Activate it is
                // false and the activation page reopens. It is then set to true for the next
                // round.
                if (type == LicenseType.NamedUser)
                    MoveBackToInitialWindow();
                else
                    currentWindow = failedRegisterServer ? new RegisterServerWindow(this) : new LicenseActivationWindow(this);
                failedRegisterServer = true;
                currentWindow.ShowDialog();
            }
            else if (currentWindow is TrialVerificationWindow)
            {
                // The resend countdown is stopped so that it does not keep ticking after the
                // verification page closes.
                trialValidationData.resendCodeTimer.Stop();
                trialValidationData.ShowVerifyEmailMessage = false;
                currentWindow.Close();
                // Returns to the registration form; the entered user details remain in userInfo.
                currentWindow = new EvaluationRequestWindow(this);
                currentWindow.ShowDialog();
            }
        }

        /// <summary>
        /// Clears the pending required action and closes the current window. Unlike Cancel, it
        /// leaves Activated as it is.
        /// </summary>
        void Finish()
        {
            RequiredGUIActionFromFlex = RequiredGUIActionFromFlex.None;
            currentWindow?.Close();
        }

        /// <summary>
        /// Only assigns the window; the callers show it.
        /// </summary>
        void MoveBackToInitialWindow()
        {
            if (StartsWithCloseToExpirationWindow)
            {
                currentWindow = new CloseToExpirationWindow(this);
            }
            else
            {
                currentWindow = new LicenseTypeWindow(this);
            }
        }

        /// <summary>
        /// When the server is unreachable and online activation is selected, the bad-connection
        /// page is shown modally first and Activate runs after it closes. Otherwise the current
        /// window closes and Activate runs directly.
        /// </summary>
        public void TryActivate()
        {
            if (licenseManager != null && licenseManager.GetCryptlexServerState(true) == CryptlexServerStateCs.Unreachable && !OfflineActivation)
            {
                currentWindow = new GenerateOfflineRequestWindow(this);
                currentWindow.ShowDialog();
            }
            else
            {
                currentWindow.Close();
            }
            Activate();
        }

        /// <summary>
        /// Activates for the selected type and mode, shows the result page modally and returns
        /// Activated once that page has closed. The error message and numeric id are reset first
        /// and then filled by the manager through ref arguments; a missing manager counts as
        /// failure.
        /// </summary>
        public bool Activate()
        {
            activationErrorMessage = null;
            activationErrorId = CryptlexActivationErrorIds.LA_OK;
            // The id travels as an int because the manager reports it through an int ref. It is
            // cast back only on failure, so a success keeps LA_OK.
            int licenseErrorId = (int)activationErrorId;
            if (type == LicenseType.NamedUser)
            {
                Activated = licenseManager?.ActivateNamedUserLicense(ref activationErrorMessage, ref licenseErrorId) == true;
                // Named-user sign-in starts from the type page, which is closed here. On the other
                // paths the caller closes its page before calling.
                currentWindow?.Close();
            }
            else if (OfflineActivation)
            {
                Activated = licenseManager?.ActivateLicenseOffline(responseFilePath, ref activationErrorMessage, ref licenseErrorId) == true;
            }
            else
            {
                Activated = licenseManager?.ActivateLicenseOnline(activationKey, serialNumber, ref activationErrorMessage, ref licenseErrorId) == true;
            }

            if (!Activated)
            {
                // Records that the failure came from key activation, so Back on the result page
                // reopens the activation page.
                failedRegisterServer = false;
                activationErrorId = (CryptlexActivationErrorIds)licenseErrorId;
            }

            // Notified by hand because the error fields were set directly.
            FirePropertiesChanged(nameof(ActivationErrorMessage), nameof(HasActivationError), nameof(ActivationErrorId));
            currentWindow = new ActivationResultWindow(this);
            currentWindow.ShowDialog();
            return Activated;
        }

        /// <summary>
        /// The type is switched before the form opens, so StrNext and the Next handler treat the
        /// form as an evaluation request.
        /// </summary>
        void RequestEvaluationLicense()
        {
            Type = LicenseType.Evaluation;
            LaunchRegistrationForm();
        }

        /// <summary>
        /// The type is switched to Trial first, so the form's Next sends a verification code
        /// instead of an evaluation request.
        /// </summary>
        public void LaunchTrialForm()
        {
            Type = LicenseType.Trial;
            LaunchRegistrationForm();
        }

        /// <summary>
        /// Closes the current page and shows the registration form, whose Next branch depends on
        /// the type already set.
        /// </summary>
        public void LaunchRegistrationForm()
        {
            currentWindow?.Close();
            currentWindow = new EvaluationRequestWindow(this);
            currentWindow.ShowDialog();
        }

        /// <summary>
        /// Sets the Network type so that UsingFlex and Network notify, then replaces the current
        /// page with the server registration page.
        /// </summary>
        public void LaunchRegisterServer()
        {
            Type = LicenseType.Network;
            currentWindow?.Close();
            currentWindow = new RegisterServerWindow(this);
            currentWindow.ShowDialog();
        }

        /// <summary>
        /// Type is set to Standalone first. Close does not change the variable, so the type test
        /// below still sees the page just closed: from the expiry page before any activation it
        /// leads to the type chooser, otherwise to the activation form.
        /// </summary>
        void LaunchLicenseActivation()
        {
            Type = LicenseType.Standalone;
            currentWindow?.Close();
            if (currentWindow is CloseToExpirationWindow && !activated)
            {
                currentWindow = new LicenseTypeWindow(this);
            }
            else
            {
                currentWindow = new LicenseActivationWindow(this);
            }
            currentWindow.ShowDialog();
        }

        /// <summary>
        /// Named-user sign-in has no form page; setting the type makes Activate take the named-user
        /// path at once.
        /// </summary>
        public void AttemptAuthentication()
        {
            Type = LicenseType.NamedUser;
            Activate();
        }

        /// <summary>
        /// Starts the 30-second resend countdown unless the failed-attempts lock is running; in
        /// that case the end of the lock restarts it.
        /// </summary>
        public void LaunchTrialVerificationWindow()
        {
            if (!trialValidationData.IsFailedAttemptsCountdownActive)
                InitializeTimer();

            currentWindow?.Close();
            currentWindow = new TrialVerificationWindow(this);
            currentWindow.ShowDialog();
        }

        /// <summary>
        /// The prompt shows the trial length taken from trialDuration, and answering No does
        /// nothing.
        /// </summary>
        public void ActivateTrial()
        {
            if (System.Windows.Forms.MessageBox.Show(StrProceedWithActivateTrial, currentWindow.GetTitle(), MessageBoxButtons.YesNo, MessageBoxIcon.Question) == System.Windows.Forms.DialogResult.Yes)
            {
                string email = userInfo?.EMail ?? string.Empty;
                string activationError = null;
                // Any error text from the manager is appended to the failure message on a new
                // line.
                Activated = licenseManager?.ActivateTrial(email, ref activationError) == true;
                if (!Activated)
                {
                    string message = StrTrialActivationFailed;
                    if (!string.IsNullOrWhiteSpace(activationError))
                    {
                        message += System.Environment.NewLine + activationError;
                    }
                    System.Windows.Forms.MessageBox.Show(message, string.Empty, MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
                else
                {
                    // The field is set directly to the full trial length without notifications,
                    // and the TrialActivatedWindow built right after reads it. A full trial gives
                    // 360 degrees, so the arc end lands back at the top, (75, 2) after the shift.
                    remainingDays = trialDuration;
                    currentWindow?.Close();
                    CalculateCurrentLoadingPoint();
                    currentWindow = new TrialActivatedWindow(this);
                    currentWindow.ShowDialog();
                }
            }
        }

        /// <summary>
        /// Sends the user details for a first code. The false flag sets it apart from ResendCode,
        /// which passes true, and a missing manager counts as failure.
        /// </summary>
        bool SendEvaluationRequest()
        {
            bool success = licenseManager?.SendTrialCode(userInfo, false) ?? false;
            return success;
        }

        /// <summary>
        /// Checks the entered code, passing skipVerification through for the unreachable-email
        /// path. It returns false when there is no manager.
        /// </summary>
        bool ValidateTrialCode(bool skipVerification = false)
        {
            var success = licenseManager?.ValidateTrialCode(userInfo, trialValidationData.TrialVerificationCode, skipVerification) ?? false;
            return success;
        }

        /// <summary>
        /// Sending a new code also restarts the expiry deadline and the 30-second countdown, and
        /// counts the resend.
        /// </summary>
        bool ResendCode()
        {
            StartCodeExpirationTimer();
            InitializeTimer();
            userInfo.IsTrial = true;
            trialValidationData.ResendCount++;
            return licenseManager?.SendTrialCode(userInfo, true) == true;
        }

        /// <summary>
        /// Records only the deadline and the sent flag; no timer is started here.
        /// </summary>
        void StartCodeExpirationTimer()
        {
            trialValidationData.codeExpirationTime = DateTime.Now.AddMinutes(trialValidationData.CodeExpirationMinutes);
            trialValidationData.IsCodeSent = true;
        }

        /// <summary>
        /// Locks input for five minutes with a DispatcherTimer that ticks once per second on the UI
        /// thread and updates the mm:ss text, for example "05:00" then "04:59". The tick that finds
        /// zero stops the timer, re-enables input, clears the failure count and restarts the resend
        /// countdown, so the lock lasts about 301 ticks.
        /// </summary>
        void StartCountdownForFailedAttempts()
        {
            trialValidationData.IsInputEnabled = false;
            trialValidationData.IsFailedAttemptsCountdownActive = true;

            trialValidationData.FailedAttemptsRemainingTime = TimeSpan.FromMinutes(5);
            trialValidationData.FailedAttemptsCountdownTime = trialValidationData.StrFailedAttemptsRetry + " " + trialValidationData.FailedAttemptsRemainingTime.ToString(@"mm\:ss");

            trialValidationData.failedAttemtpsTimer = new DispatcherTimer();
            trialValidationData.failedAttemtpsTimer.Interval = TimeSpan.FromSeconds(1);
            trialValidationData.failedAttemtpsTimer.Tick += (s, e) =>
            {
                if (trialValidationData.FailedAttemptsRemainingTime.TotalSeconds > 0)
                {
                    trialValidationData.FailedAttemptsRemainingTime = trialValidationData.FailedAttemptsRemainingTime.Subtract(TimeSpan.FromSeconds(1));
                    trialValidationData.FailedAttemptsCountdownTime = trialValidationData.StrFailedAttemptsRetry + " " + trialValidationData.FailedAttemptsRemainingTime.ToString(@"mm\:ss");
                }
                else
                {
                    trialValidationData.failedAttemtpsTimer.Stop();
                    trialValidationData.IsInputEnabled = true;
                    trialValidationData.IsFailedAttemptsCountdownActive = false;
                    trialValidationData.FailedAttempts = 0;

                    // Until expiration, user can resend the code if needed
                    InitializeTimer();
                }
            };
            trialValidationData.failedAttemtpsTimer.Start();
        }

        /// <summary>
        /// Resets the countdown to 30 seconds, disables resending and starts a one-second
        /// DispatcherTimer. Each call creates a fresh timer and stores it in resendCodeTimer.
        /// </summary>
        void InitializeTimer()
        {
            trialValidationData.RemainingSeconds = 30;
            trialValidationData.CanResendCode = false;
            UpdateResendText();
            trialValidationData.resendCodeTimer = new DispatcherTimer();
            trialValidationData.resendCodeTimer.Interval = TimeSpan.FromSeconds(1);
            trialValidationData.resendCodeTimer.Tick += ResendCodeTimer_Tick;
            trialValidationData.resendCodeTimer.Start();
        }

        /// <summary>
        /// Counts down once per second; starting from 30, the 30th tick reaches zero. At zero the
        /// timer stops, resending is enabled only if no failed-attempts lock is active, and the
        /// text switches to the plain resend label.
        /// </summary>
        void ResendCodeTimer_Tick(object? sender, EventArgs? e)
        {
            trialValidationData.RemainingSeconds--;

            if (trialValidationData.RemainingSeconds <= 0)
            {
                trialValidationData.resendCodeTimer.Stop();
                trialValidationData.CanResendCode = !trialValidationData.IsFailedAttemptsCountdownActive;
                trialValidationData.NoCode = trialValidationData.StrResendTheCode;
            }
            else
            {
                UpdateResendText();
            }
        }

        void UpdateResendText()
        {
            // The minutes part is the literal 0 formatted as 00, since the countdown never exceeds
            // 30 seconds: 29 seconds show as "00:29".
            trialValidationData.NoCode = $"{trialValidationData.StrResendTheCodeIn} {0:00}:{trialValidationData.RemainingSeconds:00}";
        }

        /// <summary>
        /// Asks where to save the XML request, has the manager write it from the current key and
        /// serial, and reports the outcome in a message box. Cancelling the dialog also shows the
        /// failure message and returns false.
        /// </summary>
        bool GenerateRequestForOfflineActivation()
        {
            System.Windows.Forms.SaveFileDialog saveFileDialog = new System.Windows.Forms.SaveFileDialog();
            saveFileDialog.Title = LicenseGUIManager.Translate(licenseManager, TranslatableStringIds.SaveRequestFile, "Save request file");
            saveFileDialog.InitialDirectory = Environment.GetFolderPath(Environment.SpecialFolder.Desktop);
            saveFileDialog.Filter = "XML|*.xml";
            saveFileDialog.FilterIndex = 1;
            saveFileDialog.RestoreDirectory = true;
            saveFileDialog.CheckFileExists = false;
            saveFileDialog.CheckPathExists = true;
            saveFileDialog.AddExtension = true;

            bool generatedOk = false;
            if (saveFileDialog.ShowDialog() == System.Windows.Forms.DialogResult.OK)
            {
                // Set through the property so that bound views see the chosen path.
                RequestFilePath = saveFileDialog.FileName;
                string error = string.Empty;
                generatedOk = licenseManager?.GenerateRequestFileForOfflineActivation(activationKey, serialNumber, requestFilePath, ref error) == true;
            }
            System.Windows.Forms.MessageBox.Show(generatedOk ? LicenseGUIManager.Translate(licenseManager, TranslatableStringIds.RequestFileGeneratedOk, "The request file for offline activation was generated successfully.") : LicenseGUIManager.Translate(licenseManager, TranslatableStringIds.RequestFileNotGenerated, "Failed to generate request file for offline activation."));
            return generatedOk;
        }

        /// <summary>
        /// Lets the user pick a response file. CheckFileExists is false, so the dialog can return a
        /// name that does not exist. Assigning ResponseFilePath runs its validation and
        /// expiration-date lookup. A cancelled dialog returns false and keeps the previous path.
        /// </summary>
        bool LoadResponseForOfflineActivation()
        {
            System.Windows.Forms.OpenFileDialog openFileDialog = new System.Windows.Forms.OpenFileDialog();
            openFileDialog.Title = LicenseGUIManager.Translate(licenseManager, TranslatableStringIds.LoadResponseFile, "Load response file");
            openFileDialog.InitialDirectory = Environment.GetFolderPath(Environment.SpecialFolder.Desktop);
            openFileDialog.Filter = "XML|*.xml";
            openFileDialog.FilterIndex = 1;
            openFileDialog.RestoreDirectory = true;
            openFileDialog.CheckFileExists = false;
            openFileDialog.CheckPathExists = true;
            openFileDialog.AddExtension = true;
            openFileDialog.Multiselect = false;

            if (openFileDialog.ShowDialog() == System.Windows.Forms.DialogResult.OK)
            {
                ResponseFilePath = openFileDialog.FileName;

                return true;
            }
            return false;
        }

        /// <summary>
        /// Clears the previous error message and hands saving to the workflow. The callback passed
        /// to Save marks the wizard activated, sets failedRegisterServer to false and replaces the
        /// register page with the result page.
        /// </summary>
        void RegisterFloatingServer()
        {
            activationErrorMessage = null;
            floatingServerWorkflow.Save(() =>
            {
                Activated = true;
                failedRegisterServer = false;
                FirePropertiesChanged(nameof(ActivationErrorMessage), nameof(HasActivationError), nameof(ActivationErrorId));
                currentWindow.Close();
                currentWindow = new ActivationResultWindow(this);
                currentWindow.ShowDialog();
            });
        }

        /// <summary>
        /// Chooses a contact page from the two-letter ISO code of the current region, and unlisted
        /// regions fall back to a default page. Canada is split by the current culture: en-CA gets
        /// the English page and every other culture the French one.
        /// </summary>
        void LaunchContactUsNow()
        {
            string link;
            switch (RegionInfo.CurrentRegion.TwoLetterISORegionName)
            {
                case "US":
                    link = "https://partner.example/contact-us/";
                    break;
                case "SI":
                    link = "https://vendor.example/sk/kontakt/";
                    break;
                case "RO":
                    link = "https://vendor.example/ro/contact/";
                    break;
                case "PT":
                    link = "https://vendor.example/pt/contactos/";
                    break;
                case "PL":
                    link = "https://vendor.example/pl/kontakt/";
                    break;
                case "IT":
                    link = "https://vendor.example/it/contatti/";
                    break;
                case "FR":
                    link = "https://vendor.example/fr/contact/";
                    break;
                case "ES":
                    link = "https://vendor.example/es/contacto/";
                    break;
                case "CZ":
                    link = "https://vendor.example/cz/kontakt/";
                    break;
                case "DE":
                    link = "https://vendor.example/de/kontakt/";
                    break;
                case "CA":
                    CultureInfo culture = CultureInfo.CurrentCulture;
                    link = culture.Name == "en-CA" ? "https://vendor.example/ca-en/contact/" : "https://vendor.example/ca-fr/contact/";
                    break;
                default:
                    link = "https://vendor.example/uk/contact/";
                    break;
            }

            // UseShellExecute lets the address open through the shell's default handler instead of
            // being started as an executable.
            ProcessStartInfo processStartInfo = new ProcessStartInfo(link) { UseShellExecute = true };
            Process.Start(processStartInfo);
        }

        #endregion Actions

        #region Strings

        public string StrCancel => Translate(TranslatableStringIds.Cancel, "Cancel");

        /// <summary>
        /// The Next label follows the page. On the registration form it reads as continuing the
        /// trial for Trial and as sending the form otherwise, and on the verification page it reads
        /// Verify.
        /// </summary>
        public string StrNext
        {
            get
            {
                string nextString = string.Empty;
                if (currentWindow is EvaluationRequestWindow)
                {
                    if (type == LicenseType.Trial)
                    {
                        nextString = Translate(TranslatableStringIds.ActivateTrial, "Continue");
                    }
                    else
                    {
                        nextString = Translate(TranslatableStringIds.SendForm, "Send Form");
                    }
                }
                else if (currentWindow is TrialVerificationWindow)
                {
                    nextString = Translate(TranslatableStringIds.Verify, "Verify");
                }
                else
                {
                    nextString = Translate(TranslatableStringIds.Next, "Next");
                }
                return nextString;
            }
        }

        /// <summary>
        /// Relabels Back as a retry on a failed result page, matching when InitCommands offers Back
        /// there.
        /// </summary>
        public string StrBack
        {
            get
            {
                if (currentWindow is ActivationResultWindow && !Activated)
                {
                    return Translate(TranslatableStringIds.TryAgain, "Try again");
                }
                return Translate(TranslatableStringIds.Previous, "Previous");
            }
        }

        public string StrLicenseInstallationCenter => Translate(TranslatableStringIds.LicenseInstallationCenter, "License installation center");

        public string StrAlreadyHaveKey => Translate(TranslatableStringIds.AlreadyHaveKey, "Already have an activation key?");

        public string StrActivateYourLicense => Translate(TranslatableStringIds.ActivateYourLicense, "Activate your license");

        public string StrConnectToLicenseServer => Translate(TranslatableStringIds.ConnectToLicenseServer, "Connect to your network license server");

        public string StrWantToInstallTrial => Translate(TranslatableStringIds.WantToInstallTrial, "Want to install your <SOFTWARE_NAME> trial?");

        /// <summary>
        /// The {0} in the translated text receives trialDuration, so a 15-day trial shows 15.
        /// </summary>
        public string StrInstallTrialLicense => string.Format(Translate(TranslatableStringIds.InstallTrialLicense, "Install trial license ({0} days)"), trialDuration);

        public string StrSignInWithWelvidexAccount => Translate(TranslatableStringIds.SignInWithWelvidexAccount, "Sign in with Welvidex Account");

        public string StrSignInWithWelvidexAccountTooltip => Translate(TranslatableStringIds.SignInWithWelvidexAccountTooltip, "Sign in to your Welvidex account by entering your unique username and password to access the licenses assigned to your Welvidex account by your adminstrator.");

        public string StrFinish => Translate(TranslatableStringIds.Finish, "Finish");

        public string StrWelcomeToInstallationProcess => Translate(TranslatableStringIds.WelcomeToInstallationProcess);

        public string StrNodeLocked => Translate(TranslatableStringIds.NodeLockedActivation);

        public string StrNetwork => Translate(TranslatableStringIds.NetworkActivation);

        public string StrTrial => Translate(TranslatableStringIds.TrialActivation);

        public string StrProductName => Translate(TranslatableStringIds.ProductName);

        public string StrCompleteInformation => Translate(TranslatableStringIds.CompleteInformation, "Complete your information:");

        public string StrRequestEvaluation => Translate(TranslatableStringIds.RequestEvaluation, "I want to request a 30 days evaluation");

        public string StrNeedAssistance => Translate(TranslatableStringIds.NeedAssistence);

        public string StrContactReseller => Translate(TranslatableStringIds.ContactReseller);

        public string StrWannaLeave => Translate(TranslatableStringIds.WannaLeave);

        public string StrOnlineActivation => Translate(TranslatableStringIds.OnlineActivation);

        public string StrRegisterLicenseServer => Translate(TranslatableStringIds.RegisterLicenseServer);

        public string StrOfflineActivation => Translate(TranslatableStringIds.OfflineActivation);

        /// <summary>
        /// Joins two translated strings on separate lines.
        /// </summary>
        public string StrOnlineActivationDetails => $"{Translate(TranslatableStringIds.NodeLockedActivation)}{Environment.NewLine}{Translate(TranslatableStringIds.IfYouHaveAquired)}";

        public string StrOfflineActivationDetails => Translate(TranslatableStringIds.OfflineActivationDetails);

        public string StrSerialNumber => Translate(TranslatableStringIds.SerialNumber);

        public string StrActivationKey => Translate(TranslatableStringIds.ActivationKey);

        public string StrConnectionFailed => Translate(TranslatableStringIds.ConnectionFailed);

        public string StrWannaTryOffline => Translate(TranslatableStringIds.StrWannaTryOffline);

        public string StrRetryConnection => Translate(TranslatableStringIds.RetryConnection);

        public string StrGenerateOfflineRequest => Translate(TranslatableStringIds.GenerateOfflineRequest);

        public string StrLicenseProperlyInstalled => Translate(TranslatableStringIds.LicenseProperlyInstalled, "Your license <ACTIVATED_PROD_NAME><ACTIVATED_PROD_VER> <SERIAL_NUMBER> has been properly installed.\n<SOFTWARE_NAME> <SOFTWARE_VERSION> will start automatically if it is covered by the license you've just activated.");

        public string StrWishYouGoodUse => Translate(TranslatableStringIds.WishYouGoodUse);

        /// <summary>
        /// Picks commercial or evaluation wording. Placeholders such as &lt;REMAINING_DAYS&gt; are
        /// not replaced here.
        /// </summary>
        public string StrLicenseEndsSoon
        {
            get
            {
                if (!currentlyUnderTrialOrEvaluation)
                    return Translate(TranslatableStringIds.LicenseEndsSoon);
                else
                    return Translate(TranslatableStringIds.EvaluationEndsSoon, "Your evaluation license will end in <REMAINING_DAYS> days.");
            }
        }

        public string StrLicenseExpired => currentlyUnderTrialOrEvaluation ? Translate(TranslatableStringIds.EvaluationExpired) : Translate(TranslatableStringIds.LicenseExpired);

        public string StrWelcome => Translate(TranslatableStringIds.Welcome);

        public string StrHopeEvaluationIsPositive => Translate(TranslatableStringIds.HopeEvaluationIsPositive, "We hope your evaluation is positive. Please, take a look at the available documentation \r\non the <COMPANY_NAME> website <WEB_LINK_COMPANY> \r\nor contact your reseller for more information.");

        /// <summary>
        /// Only two of the four combinations produce text. An expired trial or evaluation gets the
        /// dealer invitation, a running commercial license gets the prompt to get in touch quickly,
        /// and the rest return an empty string.
        /// </summary>
        public string StrContactWelvidex
        {
            get
            {
                if (Expired && currentlyUnderTrialOrEvaluation)
                    return Translate(TranslatableStringIds.InviteToContactDealer);
                else if (!Expired && !currentlyUnderTrialOrEvaluation)
                    return Translate(TranslatableStringIds.ContactWelvidexQuickly);
                else
                    return string.Empty;
            }
        }

        public string StrInfoAboutRemainingTime => Expired ? StrLicenseExpired : StrLicenseEndsSoon;

        public string StrActivate => Translate(TranslatableStringIds.WantToActivate, "I want to activate my license");

        public string StrRequestLicense => Translate(TranslatableStringIds.RequestLicense);

        public string StrLaunchSoftware => !currentlyUnderTrialOrEvaluation ? Translate(TranslatableStringIds.LaunchSoftware) : Translate(TranslatableStringIds.ContinueEvaluation, "I want to continue evaluating <SOFTWARE_NAME>");

        public string StrLicenseActivationFailed => Translate(TranslatableStringIds.LicenseActivationFailed, "License activation failed.");

        /// <summary>
        /// LA_E_RELEASE_VERSION_NOT_ALLOWED gets a heading saying activation succeeded but the
        /// application cannot run. Every other id, LA_OK included, uses the general failure
        /// heading.
        /// </summary>
        public string StrLicenseActivationFailedWithError
        {
            get
            {
                switch (activationErrorId)
                {
                    case CryptlexActivationErrorIds.LA_E_RELEASE_VERSION_NOT_ALLOWED:
                        return Translate(TranslatableStringIds.LicenseActivationSucceededBut, "License activation succeeded but the application cannot run:");
                    default:
                        return Translate(TranslatableStringIds.LicenseActivationFailedWithError, "License activation failed with the following error message:");
                }
            }
        }

        public string StrInstallTemporaryLicense => Translate(TranslatableStringIds.InstallTemporaryLicense);

        public string StrOfflineActivationWarning => Translate(TranslatableStringIds.OfflineActivationWarning, "Should you choose to activate this license offline, you won't be able to return it until this date:");

        public string StrDoYouWishToActivate => Translate(TranslatableStringIds.DoYouWishToActivate, "Do you wish to activate?");

        public string StrRegistrationForm => Translate(TranslatableStringIds.RegistrationForm, "Registration Form");

        public string StrPleaseFillAllRequiredFields => Translate(TranslatableStringIds.PleaseFillAllRequiredFields, "You still have unfilled required fields. You will have to fill them before proceeding.");

        /// <summary>
        /// The {0} receives trialDuration, the same value ActivateTrial later assigns to the
        /// remaining days.
        /// </summary>
        public string StrProceedWithActivateTrial => string.Format(Translate(TranslatableStringIds.ProceedWithActivateTrial, "Trial license can be installed only once and it lasts {0} days. Do you want to proceed?"), trialDuration);
        public string StrTrialActivationFailed => Translate(TranslatableStringIds.TrialActivationFailed, "Trial activation failed with the following error:");
        public string StrLicenseServer => Translate(TranslatableStringIds.RegisterLicenseServer);

        public string StrWelcomeTo => Translate(TranslatableStringIds.WelcomeTo, "Welcome to");

        public string StrExcitedToOffer => string.Format(Translate(TranslatableStringIds.ExcitedToOffer, "We're excited to offer you a {0} days free trial of <SOFTWARE_NAME>"), trialDuration);

        public string StrAccessToFeatures => Translate(TranslatableStringIds.AccessToFeatures, "During your trial period, you'll have access to all our features and top-notch support from our teams.");

        public string StrDiscover => Translate(TranslatableStringIds.Discover, "Discover how <SOFTWARE_NAME> can enhance your design process and bring your ideas to life.");

        public string StrExcited => Translate(TranslatableStringIds.Excited, "We're excited to have you on board!");

        public string StrGreeting => Translate(TranslatableStringIds.Greeting, "The <SOFTWARE_NAME> team");

        public string StrNameOfProduct => Translate(TranslatableStringIds.NameOfProduct, "<SOFTWARE_NAME> ");

        public string StrCompanyName => Translate(TranslatableStringIds.CompanyName, "<COMPANY_NAME> ");

        /// <summary>
        /// Shows the free-trial wording only while under trial or evaluation.
        /// </summary>
        public string StrRunFreeTrial => !CurrentlyUnderTrialOrEvaluation ? Translate(TranslatableStringIds.Run, "Run") : Translate(TranslatableStringIds.RunFreeTrial, "Run free trial");

        public string StrDaysLeft => Translate(TranslatableStringIds.DaysLeft, "days left?");

        public string StrWelcomeBackTo => Translate(TranslatableStringIds.WelcomeBackTo, "Welcome back to <SOFTWARE_NAME>");

        public string StrContactUsNow => Translate(TranslatableStringIds.ContactUsNow, "Contact us now");

        public string StrHaveAQuestion => Translate(TranslatableStringIds.HaveAQuestion, "Have a question?");

        public string StrExtendYourTrial => Translate(TranslatableStringIds.ExtendYourTrial, "Extend your free trial");

        public string StrVisit => Translate(TranslatableStringIds.Visit, "Visit");

        public string StrAdvanceInstallation => Translate(TranslatableStringIds.AdvanceInstallation, "Advance Installation");

        public string StrActivateLicenseTooltip => Translate(TranslatableStringIds.ActivateLicenseTooltip, "Activate your purchased Welvidex product by filling out the serial number and activation code.");

        public string StrActivateLicenseConnectedToInternet => Translate(TranslatableStringIds.ActivateLicenseConnectedToInternet, "Please make sure that your computer is connected to the Internet for this operation. For Offline activation, please use the License Utility application.");

        public string StrConnectToServerTooltip => Translate(TranslatableStringIds.ConnectToServerTooltip, "Connect to a server to use a license seat from the available license pool. This requires providing the name of the machine on which the License Server is installed and the port number.");        

        public string StrMakeSureYouAreHaveNetworkAccess => Translate(TranslatableStringIds.MakeSureYouAreHaveNetworkAccess, "Please make sure that your computer has network access.");

        public string StrInstallTrialTooltip => Translate(TranslatableStringIds.InstallTrialTooltip, "Activate a free trial of the full application version by filling out the registration form.");

        public string StrMakeSureYouAreConnected => Translate(TranslatableStringIds.MakeSureYouAreConnected, "Please make sure that your computer is connected to the Internet.");

        public string StrSubmit => Translate(TranslatableStringIds.Submit, "Submit");

        public string StrRequestHasBeenSent => Translate(TranslatableStringIds.RequestHasBeenSent, "Thank you for your inquiry. Your request has been sent to our team and we will be in touch with you shortly.");

        public string StrSecurityCodeSent => Translate(TranslatableStringIds.SecurityCodeSent, "A security code has been sent to your email");

        public string StrInvalidEmail => Translate(TranslatableStringIds.InvalidEmail, "Invalid email address");

        /// <summary>
        /// A count of zero or more is shown followed by a space, for example "10 "; a negative
        /// count becomes "0".
        /// </summary>
        public string StrRemainingDays => !EndOfTrial ? RemainingDays.ToString() + " " : "0";

        /// <summary>
        /// First line on the trial page. Zero or fewer days thank the user, with trial or
        /// commercial wording. Otherwise a commercial license always gets the final-stretch line,
        /// as does a trial with 1 to 4 days, while a trial with 5 or more days gets the halfway
        /// line: 3 trial days give the final-stretch line and 8 the halfway line.
        /// </summary>
        public string StrFirstTrialWindowLine
        {
            get
            {
                if (RemainingDays <= 0)
                {
                    if (CurrentlyUnderTrialOrEvaluation)
                    {
                        return Translate(TranslatableStringIds.ThankYouForExploring, "Thank you for exploring <SOFTWARE_NAME> during your Free Trial!");
                    }
                    else
                    {
                        return Translate(TranslatableStringIds.ThankYouForExploringCommercial, "Thank you for exploring <SOFTWARE_NAME>!");
                    }
                }
                else if (!CurrentlyUnderTrialOrEvaluation || (RemainingDays < 5 && RemainingDays >= 1))
                {
                    return Translate(TranslatableStringIds.FiveDaysRemaining, "With just <REMAINING_DAYS> days remaining, we encourage you to make the most of this final stretch!");
                }
                return Translate(TranslatableStringIds.HalfwayPoint, "Congratulations on reaching the halfway point of your Free Trial! We hope you've been enjoying your experience so far and uncovering the full potential of our powerful software.");

            }
        }

        /// <summary>
        /// Zero or fewer days give the don't-miss-out line and 1 to 4 days the last-minute help
        /// line; anything else gets the general support line, whatever the license kind.
        /// </summary>
        public string StrSecondTrialWindowLine
        {
            get
            {
                if (RemainingDays <= 0)
                {
                    return Translate(TranslatableStringIds.DonTMissOut, "Don't miss out on the opportunity to harness the full power of <SOFTWARE_NAME> and take your designs to new heights.");
                }
                else if (RemainingDays < 5 && RemainingDays >= 1)
                {
                    return Translate(TranslatableStringIds.LastMinuteAssistance, "If you need any last-minute assistance or have any questions, our dedicated support team is available to provide guidance.");
                }
                return Translate(TranslatableStringIds.AnyQuestions, "If you have any questions or need assistance, our dedicated support team is just a click away.");
            }
        }

        public string StrForgotPassword => Translate(TranslatableStringIds.ForgotPassword, "Forgot your password?");

        public string StrAllowWelvidex => Translate(TranslatableStringIds.AllowWelvidex, "Allow Welvidex to collect anonymous usage data to improve product quality, performance, and the accuracy of AI-powered features");

        public string StrUsageTrackingConsentBoxTooltip => Translate(TranslatableStringIds.UsageTrackingConsentBoxTooltip, "This usage data helps us enhance the product experience. No personal data is collected or stored.");
        /// <summary>
        /// Bound end point of the arc. CalculateCurrentLoadingPoint writes the field directly, so
        /// only assignments through this property raise a notification.
        /// </summary>
        public Point CurrentLoadingPoint
        {
            get => currentLoadingPoint; set
            {
                currentLoadingPoint = value;
                FirePropertyChanged(nameof(CurrentLoadingPoint));
            }
        }

        /// <summary>
        /// Bound start point. Like the end point, it notifies only when assigned through this
        /// property, not when CalculateCurrentLoadingPoint shifts its Y.
        /// </summary>
        public Point StartLoadingPoint
        {
            get => startLoadingPoint; set
            {
                startLoadingPoint = value;
                FirePropertyChanged(nameof(StartLoadingPoint));
            }
        }

        #endregion Strings
    }
}
