/*
 * Hosts a server browser that loads a contact page and falls back to a local offline page when
 * navigation fails. On load, the address comes from the settings or from the GetAddress event,
 * gets version and culture data, and is passed to a new ServerBrowser added to the Container
 * panel. That browser's navigate errors return here. The offline file is tried once; otherwise a
 * message box is shown on its own thread.
 */
using System;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using CommunicationComponents.Configuration;
using CommunicationComponents.Configuration.CommonCommunicationSettings;
using System.Reflection;
using CommonControls.Configuration;
using System.IO;
using System.Threading;


namespace CommunicationComponents
{
    public partial class ContactControl : UserControl
    {
        /// <summary>
        /// Lets the host supply the contact address. A null return keeps the configured address.
        /// </summary>
        public delegate string GetAddressDelegate();

        public event GetAddressDelegate GetAddress;

        /// <summary>
        /// Read only through CommonCommunicationSettings. If it is null or lacks the communication
        /// interface, no browser is created and navigate errors go straight to the message box.
        /// </summary>
        private ICommonAppSettings _settings;

        #region Helper methods

        /// <summary>
        /// This method can be used to encode to base 64 as ASCII
        /// </summary>
        public static string EncodeTo64(string toEncode)
        {
            // ASCII turns each character into one byte. For example, "1.0" becomes 49, 46, 48,
            // which encodes as "MS4w".
            byte[] toEncodeAsBytes = System.Text.Encoding.ASCII.GetBytes(toEncode);
            return System.Convert.ToBase64String(toEncodeAsBytes);
        }

        /// <summary>
        /// Shows the navigation error message on a separate thread
        /// </summary>
        private void ShowNavigateErrorMessage()
        {
            Thread messageThread = new Thread(new ThreadStart(delegate
            {
                try
                {
                    System.Windows.MessageBox.Show(CommunicationComponents.Properties.Resources.ContactFormNavigateErrorMessage, CommunicationComponents.Properties.Resources.ContactFormNavigateErrorMessageTitle, MessageBoxButton.OK, MessageBoxImage.Asterisk);
                }
                catch { }
            }));
            // Copies the caller's UI culture so the new thread looks up the message and title
            // resources in the same language.
            messageThread.CurrentUICulture = Thread.CurrentThread.CurrentUICulture;
            messageThread.Start();
        }

        #endregion

        #region Event handlers

        /// <summary>
        /// Loading complete event
        /// </summary>
        protected void Container_Loaded(object sender, RoutedEventArgs e)
        {
            ContainerLoadedHandler();
        }

        /// <summary>
        /// Loading complete event
        /// </summary>
        protected void ContainerLoadedHandler()
        {
            // Without communication settings the control stays empty; no browser is added.
            if (CommonCommunicationSettings() == null)
                return;

            string randomizer = CommunicationComponentsHelper.QueryStringRandomizer();
            string urlAddress = CommonCommunicationSettings().ContactAddress;

            // With several subscribers, the multicast call returns only the last handler's value.
            if (GetAddress != null)
            {
                string address = GetAddress();

                if (address != null)
                    urlAddress = address;
            }

            ServerBrowser browser = null;

            // The address is built one of two ways, depending on whether it contains the substring
            // tested here.
            if (urlAddress.Contains("<unreadable>"))
            {
                // Appends the culture query string, a "lang" parameter holding the randomizer, and
                // the parsed version string, Base64-encoded by EncodeTo64.
                browser = new ServerBrowser(this._settings, String.Concat(new string[] { urlAddress, "&", CommunicationComponentsHelper.GetCultureInfoQueryString(), "&lang=", randomizer, "&versionInfo=", EncodeTo64(CommonAppSettings.ParsedVersionString(this._settings.VersionInfo)) }));
            }
            else
            {
                // The address acts as a format string: {0} gets the parsed version and {1} gets
                // the current UI culture name.
                browser = new ServerBrowser(this._settings, String.Format(urlAddress, CommonAppSettings.ParsedVersionString(this._settings.VersionInfo), CommunicationComponentsHelper.GetCurrentCultureUI().ToString()));
            }

            // Subscribes before the browser is added, so failures during its navigation reach the
            // fallback handler.
            browser.NavigateErrorEvent += new ServerBrowser.NavigateErrorDelegate(browser_NavigateErrorEvent);
            this.Container.Children.Add(browser);
        }

        /// <summary>
        /// Returns the settings as communication settings, or null
        /// </summary>
        private ICommonCommunicationSettings CommonCommunicationSettings()
        {
            if (_settings != null && _settings is ICommonCommunicationSettings)
                return (ICommonCommunicationSettings)_settings;
            return null;
        }

        /// <summary>
        /// Navigateion method error event
        /// </summary>
        protected void browser_NavigateErrorEvent(object sender, WebBrowserNavigateErrorEventArgs e)
        {
            try
            {
                if (sender is System.Windows.Forms.WebBrowser && CommonCommunicationSettings() != null)
                {
                    System.Windows.Forms.WebBrowser browser = ((System.Windows.Forms.WebBrowser)sender);

                    // The offline file name is resolved relative to the directory of the executing
                    // assembly.
                    String directory = System.IO.Path.GetDirectoryName(System.Reflection.Assembly.GetExecutingAssembly().GetModules()[0].Assembly.Location);
                    String randomizer = CommunicationComponentsHelper.QueryStringRandomizer();
                    String offlineContactAddress = CommonCommunicationSettings().OfflineContactFile;
                    String offlineContactHtmlFilePath = System.IO.Path.Combine(directory, offlineContactAddress);
                    String failedPath = e.Url.ToString();
                    Uri failedUri;
                    // A failed file URL is turned into a local path so it can be compared with the
                    // offline file path.
                    if (Uri.TryCreate(failedPath, UriKind.Absolute, out failedUri) && failedUri.IsFile)
                        failedPath = failedUri.LocalPath;

                    // Compares ignoring case. If the offline page itself fails, the browser does
                    // not navigate to it again, which would loop; the message is shown instead.
                    if (!offlineContactHtmlFilePath.ToLower().Equals(failedPath.ToLower()) && System.IO.File.Exists(offlineContactHtmlFilePath))
                    {
                        // Navigate to new page
                        browser.Navigate(String.Concat(offlineContactHtmlFilePath, "<unreadable>", randomizer));
                        return;
                    }
                }

                // Reached when the sender is not a WinForms WebBrowser, the settings are missing,
                // the offline page is the one that failed, or its file does not exist.
                ShowNavigateErrorMessage();
            }
            catch
            {
                // Any exception during the fallback also ends in the message box.
                ShowNavigateErrorMessage();
            }
        }

        #endregion
    }
}
