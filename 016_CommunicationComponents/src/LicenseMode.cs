/*
 * A WPF user control that lets the user pick how the application is licensed (trial, network,
 * node-locked or dongle), stores that choice and a license server address in the license settings,
 * and opens web pages to register a trial, activate a trial or activate a node-locked license.
 * Each hyperlink handler builds a URL from the settings plus a language and a random query
 * parameter, then shows a ServerBrowser in a modal WinForms popup. The browser's content callbacks
 * go to DoEvaluate or DoEvaluateNodeLocked, which raise the public license-delivered events, while
 * its log and navigation-error events are re-raised through one public event pair per flow. On
 * load the radio buttons reflect the stored mode, and checking any of them calls SetSections to
 * recompute which controls are enabled. OK and Cancel record a DialogResult on this control and,
 * when one is found, on the enclosing WinForms Form, then close the WPF window given to
 * SetParentWindow.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using System.Windows.Forms;
using System.Globalization;
using CommonControls;
using CommonControls.Containers;
using System.Windows.Controls.Primitives;
using CommunicationComponents.Configuration;
using System.Threading;
using CommunicationComponents.Configuration.CommonLicenseSettings;
using System.Windows.Forms.Integration;
using System.Windows.Interop;

namespace CommunicationComponents
{
    public partial class LicenseMode : System.Windows.Controls.UserControl, IDisposable
    {
        /// <summary>
        /// Source of all license settings; every handler reads it through GetLicenseSettings and
        /// returns early or does nothing when it is null or does not implement
        /// ICommonLicenseSettings.
        /// </summary>
        private CommonControls.Configuration.ICommonAppSettings m_settings;
        /// <summary>
        /// Cache behind the LiRi property; it is filled on first access.
        /// </summary>
        private LicenseInfoRecord m_liri;

        /// <summary>
        /// Window closed by CloseMe; while it is null, OK and Cancel still set the result but leave
        /// the window open.
        /// </summary>
        private Window m_parentWindow = null;

        /// <summary>
        /// Last result set by SetDialogResult, kept here so the host can read it even when no
        /// parent Form exists; it starts as None.
        /// </summary>
        public DialogResult DialogResult = DialogResult.None;
        /// <summary>
        /// Fallback icon for popups when FindParentForm finds no enclosing Form.
        /// </summary>
        System.Drawing.Icon parentIcon;

        public bool EnableDemoOrTrial
        {
            // Reports true only when both trial controls are enabled; the setter changes both
            // together so they stay in step.
            get { return this.tbActivateTrial.IsEnabled && this.tbRegisterTrialLink.IsEnabled; }
            set
            {
                this.tbActivateTrial.IsEnabled = value;
                this.tbRegisterTrialLink.IsEnabled = value;
            }
        }

        private DialogResult showPopup(ServerBrowser content, string title)
        {
            System.Drawing.Icon iconToSet;
            // The popup takes the icon of the enclosing WinForms Form when this control is hosted
            // in one, and otherwise uses parentIcon.
            Form parentForm = FindParentForm();

            WPFHost<ServerBrowser> popup = null;
            if (parentForm == null) {
                iconToSet = parentIcon;
            } else {
                iconToSet = parentForm.Icon;
            }

            popup = new WPFHost<ServerBrowser>(content, title, iconToSet);
            popup.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;

            // ShowDialog blocks until the browser popup closes, so every handler must be attached
            // to the ServerBrowser before this call.
            return popup.ShowDialog();
        }

        /// <summary>
        /// Use this Method to establish the parent window for any popup windows
        /// that are used by this control.
        /// </summary>
        /// <param name="window">the host window control</param>
        public void SetParentWindow(Window window)
        {
            m_parentWindow = window;
        }

        private CultureInfo GetCurrentUICulture()
        {
            // A culture forced on the resources takes precedence over the thread's UI culture, so
            // the web pages open in the same language as the control's text.
            return Properties.Resources.Culture ?? Thread.CurrentThread.CurrentUICulture;
        }

        private string GetLanguageQuery()
        {
            // For a culture named de-DE this yields "l=de-DE", the first query parameter of every
            // license URL.
            return String.Concat("l=", GetCurrentUICulture().ToString());
        }

        private LicenseInfoRecord LiRi
        {
            get
            {
                // The record is fetched on first access; if GetLicenseInfo returns null, the fetch
                // runs again on the next access. The cast throws if a record of another type comes
                // back.
                if (m_liri == null)
                    m_liri = (LicenseInfoRecord)LicenseInfo.GetLicenseInfo();

                return m_liri;
            }
        }

        public delegate void TrialLicenseDeliveredDelegate(String trialLicenseString);
        public event TrialLicenseDeliveredDelegate TrialLicenseDelivered;

        /// <summary>
        /// Callback from the trial browsers for each named value the page exchanges. An order-id
        /// request is answered with the configured trial order number and marked valid and handled.
        /// A license string is passed to TrialLicenseDelivered, decoded first when it is Base64.
        /// Any other name is left untouched.
        /// </summary>
        private void DoEvaluate(ProviderContent dataProvider)
        {
            String dataValue;
            if (dataProvider.Name.Equals(Statics.ORDER_ID))
            {
                // This default stays only when no license settings are available; otherwise the
                // configured number replaces it.
                dataProvider.Value = "Trial_Order_Number";
                if (GetLicenseSettings() != null)
                    dataProvider.Value = GetLicenseSettings().TrialLicenseOrderNumber;
                dataProvider.Valid = true;
                dataProvider.Handled = true;
            }
            else if (dataProvider.Name.Equals(Statics.LICENSE_STRING))
            {
                dataValue = dataProvider.Value;
                // The value is decoded only when the helper recognizes it as Base64, so plain
                // license text is passed on unchanged.
                if (CommunicationComponentsHelper.IsBase64String(dataValue))
                    dataValue = CommunicationComponentsHelper.base64Decode(dataValue);
                // The null check is needed because raising an event with no subscribers throws a
                // NullReferenceException.
                if (TrialLicenseDelivered != null)
                    TrialLicenseDelivered(dataValue);
            }
        }

        public delegate void NodelockedLicenseDeliveredDelegate(String nodelockedLicenseString);
        public event NodelockedLicenseDeliveredDelegate NodelockedLicenseDelivered;

        /// <summary>
        /// Node-locked version of DoEvaluate. An order-id request is marked invalid and is neither
        /// given a value nor marked handled. A delivered license string is decoded in the same way
        /// and raised through NodelockedLicenseDelivered.
        /// </summary>
        private void DoEvaluateNodeLocked(ProviderContent dataProvider)
        {
            String dataValue;
            if (dataProvider.Name.Equals(Statics.ORDER_ID))
            {
                dataProvider.Valid = false;
            }
            else if (dataProvider.Name.Equals(Statics.LICENSE_STRING))
            {
                dataValue = dataProvider.Value;
                if (CommunicationComponentsHelper.IsBase64String(dataValue))
                    dataValue = CommunicationComponentsHelper.base64Decode(dataValue);
                if (NodelockedLicenseDelivered != null)
                    NodelockedLicenseDelivered(dataValue);
            }
        }

        protected void RegisterTrialHyperlink_Click(object sender, RoutedEventArgs e)
        {
            if (GetLicenseSettings() == null)
                return;

            // The random value makes each request URL different, for example
            // "<RegisterTrialAddress>?l=en-US&p=<random>", so a cached copy of the page is not
            // reused.
            string cacheBuster = CommunicationComponentsHelper.QueryStringRandomizer();
            ServerBrowser testEnv = new ServerBrowser(m_settings, String.Concat(new string[] { GetLicenseSettings().RegisterTrialAddress, "?", GetLanguageQuery(), "&p=", cacheBuster }));
            testEnv.NavigateErrorEvent += registerTrialBrowser_NavigateErrorEvent;
            testEnv.LoggerEvent += registerTrialBrowser_LoggerEvent;
            // The activate-trial flow also uses DoEvaluate, so a license from either trial page
            // arrives through TrialLicenseDelivered.
            testEnv.ContentProvider += DoEvaluate;
            showPopup(testEnv, Properties.Resources.LicenseMode_RegisterTrial);
        }

        public delegate void RegisterTrialLicenseNavigateErrorDelegate(object sender, WebBrowserNavigateErrorEventArgs e);
        public event RegisterTrialLicenseNavigateErrorDelegate RegisterTrialLicenseNavigateError;

        public delegate void RegisterTrialLicenseLoggerEventDelegate(String message);
        public event RegisterTrialLicenseLoggerEventDelegate RegisterTrialLicenseLoggerEvent;

        private void registerTrialBrowser_LoggerEvent(String message)
        {
            // The fixed prefix is joined directly to the message with no separator between them.
            if (RegisterTrialLicenseLoggerEvent != null)
                RegisterTrialLicenseLoggerEvent(String.Concat("Operator_Logger_Event", message));
        }

        protected void registerTrialBrowser_NavigateErrorEvent(object sender, WebBrowserNavigateErrorEventArgs e)
        {
            // The sender and arguments are forwarded unchanged to the host's subscribers.
            if (RegisterTrialLicenseNavigateError != null)
                RegisterTrialLicenseNavigateError(sender, e);
        }

        protected void ActivateTrialHyperlink_Click(object sender, RoutedEventArgs e)
        {
            if (GetLicenseSettings() == null)
                return;

            string cacheBuster = CommunicationComponentsHelper.QueryStringRandomizer();
            // Same URL pattern as trial registration, built on ActivateTrialAddress.
            ServerBrowser testEnv = new ServerBrowser(m_settings, String.Concat(new string[] { GetLicenseSettings().ActivateTrialAddress, "?", GetLanguageQuery(), "&p=", cacheBuster }));
            testEnv.NavigateErrorEvent += activateTrialBrowser_NavigateErrorEvent;
            testEnv.LoggerEvent += activateTrialBrowser_LoggerEvent;
            testEnv.ContentProvider += DoEvaluate;
            showPopup(testEnv, Properties.Resources.LicenseMode_ActivateTrialTitle);
        }

        public delegate void ActivateTrialLicenseNavigateErrorDelegate(object sender, WebBrowserNavigateErrorEventArgs e);
        public event ActivateTrialLicenseNavigateErrorDelegate ActivateTrialLicenseNavigateError;

        public delegate void ActivateTrialLicenseLoggerEventDelegate(String message);
        public event ActivateTrialLicenseLoggerEventDelegate ActivateTrialLicenseLoggerEvent;

        private void activateTrialBrowser_LoggerEvent(String message)
        {
            if (ActivateTrialLicenseLoggerEvent != null)
                ActivateTrialLicenseLoggerEvent(String.Concat("Operator_Logger_Event", message));
        }

        protected void activateTrialBrowser_NavigateErrorEvent(object sender, WebBrowserNavigateErrorEventArgs e)
        {
            if (ActivateTrialLicenseNavigateError != null)
                ActivateTrialLicenseNavigateError(sender, e);
        }

        public delegate void ActivateNodelockedLicenseNavigateErrorDelegate(object sender, WebBrowserNavigateErrorEventArgs e);
        public event ActivateNodelockedLicenseNavigateErrorDelegate ActivateNodelockedLicenseNavigateError;

        public delegate void ActivateNodelockedLicenseLoggerEventDelegate(String message);
        public event ActivateNodelockedLicenseLoggerEventDelegate ActivateNodelockedLicenseLoggerEvent;

        protected void ActivateNodelockedHyperlink_Click(object sender, RoutedEventArgs e)
        {
            if (GetLicenseSettings() == null)
                return;

            string cacheBuster = CommunicationComponentsHelper.QueryStringRandomizer();
            ServerBrowser testEnv = new ServerBrowser(m_settings, String.Concat(new string[] { GetLicenseSettings().ActivateNodelockedAddress, "?", GetLanguageQuery(), "&p=", cacheBuster }));
            testEnv.NavigateErrorEvent += activateNodelockedBrowser_NavigateErrorEvent;
            testEnv.LoggerEvent += activateNodelockedBrowser_LoggerEvent;
            // DoEvaluateNodeLocked is used here, so this page receives no order number and its
            // license goes to NodelockedLicenseDelivered.
            testEnv.ContentProvider += DoEvaluateNodeLocked;
            showPopup(testEnv, Properties.Resources.LicenseMode_ActivateNodelockedTitle);
        }

        private void activateNodelockedBrowser_LoggerEvent(String message)
        {
            if (ActivateNodelockedLicenseLoggerEvent != null)
                ActivateNodelockedLicenseLoggerEvent(String.Concat("Operator_Logger_Event", message));
        }

        protected void activateNodelockedBrowser_NavigateErrorEvent(object sender, WebBrowserNavigateErrorEventArgs e)
        {
            if (ActivateNodelockedLicenseNavigateError != null)
                ActivateNodelockedLicenseNavigateError(sender, e);
        }

        protected void btnApply_Click(object sender, RoutedEventArgs e)
        {
            // txtServerAddress is checked for null so a click that arrives before the named
            // elements exist does nothing.
            if (GetLicenseSettings() == null || txtServerAddress == null)
                return;

            // Unlike the OK and second Apply buttons, this trims the address before storing it.
            GetLicenseSettings().ServerAddress = txtServerAddress.Text.Trim();
            // The lambda names the member to persist, so only ServerAddress is saved here and the
            // protection mode is not.
            GetLicenseSettings().SaveMemberOnly(() => GetLicenseSettings().ServerAddress);
        }

        protected void btnBorrow_Click(object sender, RoutedEventArgs e)
        {
            System.Windows.MessageBox.Show("Not_Yet_Implemented");
        }

        private void CloseMe()
        {
            // Without a parent window the control stays open; the dialog result is still recorded.
            if (m_parentWindow != null)
                m_parentWindow.Close();
        }

        /// <summary>
        /// Copies the untrimmed address into the settings in memory, but persists only ProtMode.
        /// The radio buttons are tested in the order trial, network, node-locked, dongle and the
        /// first checked one wins. If none is checked, ProtMode keeps its previous value.
        /// </summary>
        protected void btnApply2_Click(object sender, RoutedEventArgs e)
        {
            bool? trialDemoMode;
            bool? network;
            bool? nodeLocked;
            bool? dongle;

            if (GetLicenseSettings() == null)
                return;

            GetLicenseSettings().ServerAddress = txtServerAddress.Text;

            trialDemoMode = rbTrial.IsChecked;
            // IsChecked is nullable because toggle buttons can be three-state; null counts as
            // unchecked.
            if (trialDemoMode != null && (bool)trialDemoMode)
            {
                GetLicenseSettings().ProtMode = ProtectionMode.TrialMode;
            }
            else
            {
                network = rbNetwork.IsChecked;
                if (network != null && (bool)network)
                {
                    GetLicenseSettings().ProtMode = ProtectionMode.NetworkMode;
                }
                else
                {
                    nodeLocked = rbNodelocked.IsChecked;
                    if (nodeLocked != null && (bool)nodeLocked)
                    {
                        GetLicenseSettings().ProtMode = ProtectionMode.StandAloneMode;
                    }
                    else
                    {
                        dongle = rbDongle.IsChecked;
                        if (dongle != null && (bool)dongle)
                        {
                            GetLicenseSettings().ProtMode = ProtectionMode.DongleMode;
                        }
                    }
                }
            }

            GetLicenseSettings().SaveMemberOnly(() => GetLicenseSettings().ProtMode);
        }

        /// <summary>
        /// Applies the same mode selection as btnApply2 when settings exist. Whether or not they
        /// do, it then shows the restart notice, records OK and closes the window.
        /// </summary>
        protected void btnOK_Click(object sender, RoutedEventArgs e)
        {
            if (GetLicenseSettings() != null)
            {
                GetLicenseSettings().ServerAddress = txtServerAddress.Text;

                bool? trialDemoMode = rbTrial.IsChecked;
                if (trialDemoMode != null && (bool)trialDemoMode)
                {
                    GetLicenseSettings().ProtMode = ProtectionMode.TrialMode;
                }
                else
                {
                    bool? network = rbNetwork.IsChecked;
                    bool? dongle;

                    if (network != null && (bool)network)
                    {
                        GetLicenseSettings().ProtMode = ProtectionMode.NetworkMode;
                    }
                    else
                    {
                        bool? nodeLocked = rbNodelocked.IsChecked;
                        if (nodeLocked != null && (bool)nodeLocked)
                        {
                            GetLicenseSettings().ProtMode = ProtectionMode.StandAloneMode;
                        }
                        else
                        {
                            dongle = rbDongle.IsChecked;
                            if (dongle != null && (bool)dongle)
                            {
                                GetLicenseSettings().ProtMode = ProtectionMode.DongleMode;
                            }
                        }
                    }
                }

                GetLicenseSettings().SaveMemberOnly(() => GetLicenseSettings().ProtMode);
            }

            System.Windows.MessageBox.Show(Properties.Resources.LicenseMode_RestartMessage, Properties.Resources.LicenseMode_Title, MessageBoxButton.OK, MessageBoxImage.Asterisk);

            SetDialogResult(DialogResult.OK);

            CloseMe();
        }

        protected void btnCancel_Click(object sender, RoutedEventArgs e)
        {
            // Nothing is saved here, but values already changed in the settings object by an Apply
            // button stay changed in memory.
            SetDialogResult(DialogResult.Cancel);

            CloseMe();
        }

        /// <summary>
        /// The public field is set in every case. The method returns true only when an enclosing
        /// Form is found and its result set; for a modal WinForms form, setting DialogResult also
        /// closes it. An exception is shown in a message box and the method returns false.
        /// </summary>
        private bool SetDialogResult(DialogResult result)
        {
            try
            {
                DialogResult = result;
                Form parentForm = FindParentForm();

                if (parentForm != null)
                {
                    parentForm.DialogResult = result;
                    return true;
                }
            }
            catch (System.Exception ex)
            {
                System.Windows.MessageBox.Show(ex.Message, "Operator Error Message", MessageBoxButton.OK, MessageBoxImage.Asterisk);
            }
            return false;
        }

        private System.Windows.Forms.Form FindParentForm()
        {
            // The control has no presentation source until it is connected to a window, for
            // example before Loaded; in that case no Form can be found.
            HwndSource w = PresentationSource.FromVisual(this) as HwndSource;

            if (w != null) 
            {
                // We encounter an ElementHost
                ElementHost eh = System.Windows.Forms.Control.FromChildHandle(w.Handle) as ElementHost;

                if (eh != null)
                {
                    // Walks up the WinForms parent chain from the ElementHost and returns the
                    // first Form it finds. It returns null when the control is not inside an
                    // ElementHost or the chain has no Form.
                    System.Windows.Forms.Control p = eh.Parent;
                    while (p != null)
                    {
                        if (p is Form)
                            return (Form)p;

                        p = p.Parent;
                    }
                }
            }

            return null;
        }

        protected void UserControl_Loaded(object sender, RoutedEventArgs e)
        {
            // Loaded can fire more than once when the control re-enters the visual tree, so the
            // settings are read again each time.
            LoadLicenseMode();
        }

        private ICommonLicenseSettings GetLicenseSettings()
        {
            // The 'as' cast gives null both when no settings object is set and when it lacks the
            // license interface.
            return m_settings as ICommonLicenseSettings;
        }

        private void SetLicenseStatus()
        {
            // Reads a fresh record instead of using the LiRi cache, so the status text shows the
            // current license state.
            LicenseInfoRecord liri = (LicenseInfoRecord)LicenseInfo.GetLicenseInfo();

            if (liri != null)
                licenseStatus.Text = liri.TextInfo;
        }

        private void LoadLicenseMode()
        {
            SetLicenseStatus();

            if (GetLicenseSettings() == null)
                return;

            // Setting IsChecked raises the matching Checked handler, which calls SetSections. A
            // mode not listed here leaves no radio button checked.
            switch (GetLicenseSettings().ProtMode)
            {
                case ProtectionMode.TrialMode:
                    rbTrial.IsChecked = true;
                    break;
                case ProtectionMode.DongleMode:
                    rbDongle.IsChecked = true;
                    break;
                case ProtectionMode.StandAloneMode:
                    rbNodelocked.IsChecked = true;
                    break;
                case ProtectionMode.NetworkMode:
                    rbNetwork.IsChecked = true;
                    break;
            }

            // These start disabled; SetSections below enables the address box and Apply again when
            // network mode is selected, while Borrow stays disabled.
            txtServerAddress.IsEnabled = false;
            btnApply.IsEnabled = false;
            btnBorrow.IsEnabled = false;

            SetSections();
        }

        protected void rbNetwork_Checked(object sender, RoutedEventArgs e)
        {
            // All four radio handlers call the same method, so any change of selection recomputes
            // every section.
            SetSections();
        }

        protected void rbTrial_Checked(object sender, RoutedEventArgs e)
        {
            SetSections();
        }

        protected void rbNodelocked_Checked(object sender, RoutedEventArgs e)
        {
            SetSections();
        }

        protected void rbDongle_Checked(object sender, RoutedEventArgs e)
        {
            SetSections();
        }

        protected void SetDongleSection()
        {
        }

        protected void SetNodelockedSection()
        {
        }

        protected void SetNetworkSection()
        {
            bool? network;

            // Checked events can fire while the XAML is still being initialized, before the named
            // elements and settings are ready, so those calls are skipped.
            if (!IsInitialized || GetLicenseSettings() == null)
                return;

            // The box is reset to the stored address whenever any radio button is checked, so
            // unsaved edits in it are lost.
            txtServerAddress.Text = GetLicenseSettings().ServerAddress;

            network = rbNetwork.IsChecked;
            // The address and its Apply button are editable only while network mode is selected.
            if (network != null && (bool)network)
            {
                txtServerAddress.IsEnabled = true;
                btnApply.IsEnabled = true;
            }
            else
            {
                txtServerAddress.IsEnabled = false;
                btnApply.IsEnabled = false;
            }

            btnBorrow.IsEnabled = false;
        }

        protected void SetSections()
        {
            // Sections are updated in a fixed order; only the network section currently changes
            // any control.
            SetNodelockedSection();
            SetNetworkSection();
            SetDongleSection();
        }

        protected void btnHostid_Click(object sender, RoutedEventArgs e)
        {
            LicenseInfoRecord liri = (LicenseInfoRecord)LicenseInfo.GetLicenseInfo();

            // If no license record is available, the message shows "undefined" in place of the
            // host id.
            System.Windows.MessageBox.Show(String.Concat(Properties.Resources.LicenseMode_HostidButton, ": ", liri == null ? "undefined" : liri.HostId), Properties.Resources.LicenseMode_HostidButton);
        }

        protected void btnDeactivate_Click(object sender, RoutedEventArgs e)
        {
            /*
             * Not implemented ...
             * Not sure if this should be present in every application,
             * or what the usage scenarios and resulting deactivation modes
             * will look like.
            */
        }

        public void Dispose()
        {
            // Setting each event to null drops every subscriber, so this control no longer holds
            // references to the host's handlers.
            TrialLicenseDelivered = null;
            NodelockedLicenseDelivered = null;
            RegisterTrialLicenseLoggerEvent = null;
            RegisterTrialLicenseNavigateError = null;
            ActivateTrialLicenseLoggerEvent = null;
            ActivateTrialLicenseNavigateError = null;
            ActivateNodelockedLicenseLoggerEvent = null;
            ActivateNodelockedLicenseNavigateError = null;
            // Clearing the settings reference makes later handler calls return early through
            // GetLicenseSettings.
            m_settings = null;
            m_liri = null;
            m_parentWindow = null;
        }
    }
}
