/*
 * Backs the home page. From it the user opens the activation and server-connection flows in modal
 * child navigator windows, opens the license manager within the same navigator, and signs a named
 * user in or out. Authentication state is read from the CryptlexLicenseUtilityManagerCs service on
 * every property access rather than cached. RefreshAuthenticationUI therefore only has to raise
 * change notifications; it runs after each sign-in or sign-out attempt that isn't blocked as
 * offline, and whenever the page is displayed.
 */
using System.Windows.Input;
using resourcesGui;
using Welvidex.Protection.Managed;
using System.Windows.Controls;
using System.Windows;
using System;

namespace LicenseUtility.GUI
{
    public class HomePageDataContext : NavigatorPageDataContext
    {
        public override string Title => NavigatorDataContext.Translator.Translate(TranslatableStringIds.Home, "Home");
        public override bool IsFullBanner => true;
        /// <summary>
        /// With CanGoBack false, the navigator's GoBack refuses on this page, so Escape never pops
        /// the home page or closes the window through it.
        /// </summary>
        public override bool CanGoBack => false;

        /// <summary>
        /// Opens a separate modal navigator window whose home page comes from the generator. The
        /// call blocks until that window closes, and both the dialog result and the window are
        /// discarded.
        /// </summary>
        public ICommand ActivateOnlineLicenseCommand { get => new MVVMCommand(parameter => { NavigatorDataContext.ShowChildNavigator(new OnlineActivationPageGenerator(), out var navigatorWindow); }); }
        public ICommand ConnectToLicenseServerCommand { get => new MVVMCommand(parameter => { NavigatorDataContext.ShowChildNavigator(new ConnectToLicenseServerPageGenerator(), out var navigatorWindow); }); }
        /// <summary>
        /// The command toggles: it signs in when there is neither an authenticated nor an existing
        /// user, and signs out otherwise, matching the label that StrNamedUser shows.
        /// </summary>
        public ICommand NamedUserCommand { get => new MVVMCommand(parameter =>
        {
            // An offline attempt stops here with an error, before the authentication bindings are
            // refreshed.
            if (IsOffline)
            {
                MessageBox.Show(StrSignInOutWhileOffline, string.Empty, MessageBoxButton.OK, MessageBoxImage.Error);
                return;
            }

            string errorMessage = string.Empty;
            if (!IsAuthenticated && !HasExistingUser)
            {
                // A missing manager counts as failure. errorMessage is read after both outcomes:
                // on success it is appended below the success text, and on failure it is shown
                // alone. A failure with no message shows nothing.
                bool success = CryptlexManager?.Authenticate(ref errorMessage) ?? false;
                Window window = NavigatorDataContext?.ParentWindow;
                if (window != null)
                {
                    // The navigator window is brought to the front after authentication returns
                    // and before any message box appears.
                    NativeMethods.BringWindowToFront(window);
                }
                if (success)
                {
                    string message = StrSignedInSuccessfully;
                    if (!string.IsNullOrEmpty(errorMessage))
                        message += Environment.NewLine + errorMessage;
                    MessageBox.Show(message, StrAuthentication, MessageBoxButton.OK, MessageBoxImage.Information);
                }
                else if (!string.IsNullOrEmpty(errorMessage))
                {
                    MessageBox.Show(errorMessage, StrAuthentication, MessageBoxButton.OK, MessageBoxImage.Error);
                }
            }
            else
            {
                // Sign-out reports failure when the manager is missing as well as when the cleanup
                // call fails.
                bool signedOut = CryptlexManager?.CleanupExistingAuthentication(ref errorMessage) ?? false;
                if (signedOut)
                {
                    MessageBox.Show(StrSignedOutSuccessfully, StrSignOut, MessageBoxButton.OK, MessageBoxImage.Information);
                }
                else
                {
                    // After a failed sign-out the manager is asked to force a watcher sync before
                    // the error is shown. The text is the failure string plus any errorMessage on
                    // a new line.
                    CryptlexManager?.ForceWatcherSync();
                    MessageBox.Show(StrSignOutFailed + (!string.IsNullOrEmpty(errorMessage) ? Environment.NewLine + errorMessage : string.Empty), StrSignOut, MessageBoxButton.OK, MessageBoxImage.Error);
                }
            }

            // Runs after both branches so that the bound labels and the user name are read again
            // from the manager.
            RefreshAuthenticationUI();
        }); }
        public ICommand ActivateOfflineLicenseCommand { get => new MVVMCommand(parameter => { NavigatorDataContext.ShowChildNavigator(new OfflineActivationPageGenerator(), out var navigatorWindow); }); }
        /// <summary>
        /// The license manager page is pushed onto this navigator's own stack, so Back or Escape
        /// returns here and OnPageDisplayed runs again.
        /// </summary>
        public ICommand LicenseManagerCommand { get => new MVVMCommand(parameter => { NavigatorDataContext.OpenPage(new LicenseManagerPageControl(NavigatorDataContext)); }); }

        /// <summary>
        /// Looked up on every access. It is null when the service isn't registered, and each
        /// dependent property then reports not authenticated, not offline and no user.
        /// </summary>
        public CryptlexLicenseUtilityManagerCs CryptlexManager { get => NavigatorDataContext.GetService<CryptlexLicenseUtilityManagerCs>(); }
        public bool IsAuthenticated { get => CryptlexManager?.IsAuthenticated() ?? false; }
        public bool IsOffline { get => CryptlexManager?.IsOffline() ?? false; }
        public bool HasExistingUser
        {
            get
            {
                string existingUser = string.Empty;
                // Comparing with true also covers a missing manager, where the conditional call
                // yields null. A call that succeeds but returns only whitespace still counts as no
                // user.
                if (CryptlexManager?.GetExistingUser(ref existingUser) != true)
                    return false;
                return !string.IsNullOrWhiteSpace(existingUser);
            }
        }
        /// <summary>
        /// Prefers the authenticated user's name, then falls back to the stored existing user. It
        /// yields an empty string for a missing manager or for null names.
        /// </summary>
        public string AuthenticatedUsername
        {
            get
            {
                var manager = CryptlexManager;
                if (manager == null)
                    return string.Empty;
                if (manager.IsAuthenticated())
                    return manager.GetAuthenticatedUserName() ?? string.Empty;
                string existingUser = string.Empty;
                if (manager.GetExistingUser(ref existingUser))
                    return existingUser ?? string.Empty;
                return string.Empty;
            }
        }
        public string StrActivateALicense => NavigatorDataContext.Translator.Translate(TranslatableStringIds.ActivateALicense, "ACTIVATE A LICENSE");
        public string StrHaveALicense => NavigatorDataContext.Translator.Translate(TranslatableStringIds.HaveALicense, "Have a license key to activate?");
        public string StrOnline => NavigatorDataContext.Translator.Translate(TranslatableStringIds.Online, "Online");
        public string StrInternetRequired => NavigatorDataContext.Translator.Translate(TranslatableStringIds.InternetRequired, "(Internet access required)");
        public string StrConnectToLicenceServer => NavigatorDataContext.Translator.Translate(TranslatableStringIds.ConnectToServer, "CONNECT TO A LICENSE SERVER");
        public string StrWantToConnectToServer => NavigatorDataContext.Translator.Translate(TranslatableStringIds.WantToConnect, "Want to connect to a licence server?");
        public string StrLocalNetworkAccess => NavigatorDataContext.Translator.Translate(TranslatableStringIds.LocalNetworkAccess, "Local Network Access");
        public string StrHostNameRequired => NavigatorDataContext.Translator.Translate(TranslatableStringIds.ServerNameRequired, "(Server host name required)");
        public string StrDeactivateOnline => NavigatorDataContext.Translator.Translate(TranslatableStringIds.OfflineLicensing, "Offline Licensing");
        public string StrLicenseManager => NavigatorDataContext.Translator.Translate(TranslatableStringIds.LicenseManager, "License Manager");
        public string StrUseOfflineLicensing => NavigatorDataContext.Translator.Translate(TranslatableStringIds.UseOfflineLicense, "Use an offline license if connection to the internet is not available");
        public string StrSignOut => NavigatorDataContext.Translator.Translate(TranslatableStringIds.SignOut, "Sign Out");
        public string StrSignedOutSuccessfully => NavigatorDataContext.Translator.Translate(TranslatableStringIds.SignedOutSuccessfully, "Signed Out Successfully!");
        public string StrSignOutFailed => NavigatorDataContext.Translator.Translate(TranslatableStringIds.SignOutFailed, "Sign out failed!");
        public string StrSignInOutWhileOffline => NavigatorDataContext.Translator.Translate(TranslatableStringIds.SignInOutWhileOffline, "Sign-in or sign-out is not possible while offline.");
        /// <summary>
        /// Uses the same condition that sends NamedUserCommand to its sign-out branch, so the label
        /// names the action the command will take.
        /// </summary>
        public string StrNamedUser => (IsAuthenticated || HasExistingUser) ? NavigatorDataContext.Translator.Translate(TranslatableStringIds.SignOut, "Sign out") : NavigatorDataContext.Translator.Translate(TranslatableStringIds.SignIn, "Sign In");
        public string StrSignedInSuccessfully => NavigatorDataContext.Translator.Translate(TranslatableStringIds.SignedInSuccessfully, "Signed in successfully!");
        public string StrAuthentication => NavigatorDataContext.Translator.Translate(TranslatableStringIds.Authentication, "Authentication");


        public HomePageDataContext(NavigatorDataContext parentWindow, UserControl parent) : base(parentWindow, parent) 
        { 
        }

        /// <summary>
        /// These properties are computed on read and have no setters to raise notifications, so
        /// every value derived from the manager's state is announced here.
        /// </summary>
        public void RefreshAuthenticationUI()
        {
            FirePropertiesChanged(new string[] { nameof(IsAuthenticated), nameof(AuthenticatedUsername), nameof(StrNamedUser), nameof(HasExistingUser) });
        }

        /// <summary>
        /// The navigator calls this each time the page becomes current, including when the user
        /// navigates back to it.
        /// </summary>
        public override void OnPageDisplayed()
        {
            base.OnPageDisplayed();
            RefreshAuthenticationUI();
        }

    }
}
