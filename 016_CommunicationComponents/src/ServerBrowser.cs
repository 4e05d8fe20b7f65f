using System.Runtime.InteropServices;
using System.Windows.Forms.Integration;
using CommonControls.Configuration;

namespace CommunicationComponents
{
    /// <summary>
    /// The embedded browser of the web pages (contact, updates, licence pages). A page talks back
    /// through window.external: Call(name, value) asks for or delivers a named value
    /// (ContentProvider), Log(message) writes to LoggerEvent.
    /// </summary>
    public class ServerBrowser : WindowsFormsHost
    {
        public delegate void NavigateErrorDelegate(object sender, WebBrowserNavigateErrorEventArgs e);
        public delegate void LoggerDelegate(string message);
        public delegate void ContentProviderDelegate(ProviderContent content);

        public event NavigateErrorDelegate NavigateErrorEvent;
        public event LoggerDelegate LoggerEvent;
        public event ContentProviderDelegate ContentProvider;

        private readonly ICommonAppSettings settings;
        private readonly WebBrowserEx browser;

        public ServerBrowser(ICommonAppSettings settings, string address)
        {
            this.settings = settings;
            browser = new WebBrowserEx();
            browser.ScriptErrorsSuppressed = true;
            browser.ObjectForScripting = new ScriptingBridge(this);
            browser.NavigateError += (sender, e) => NavigateErrorEvent?.Invoke(sender, e);
            Child = browser;
            browser.Navigate(address);
        }

        /// <summary>Hands a page's request to the ContentProvider handlers; null unless one marks it valid.</summary>
        public string Provide(string name, string value)
        {
            var content = new ProviderContent(name, value);
            ContentProvider?.Invoke(content);
            return content.Valid ? content.Value : null;
        }

        [ComVisible(true)]
        public class ScriptingBridge
        {
            private readonly ServerBrowser owner;

            public ScriptingBridge(ServerBrowser owner)
            {
                this.owner = owner;
            }

            public string Call(string name, string value) => owner.Provide(name, value);

            public void Log(string message) => owner.LoggerEvent?.Invoke(message);
        }
    }
}
