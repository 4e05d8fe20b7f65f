using System.ComponentModel;
using System.IO;
using System.Reflection;
using CommonControls.Configuration;
using CommunicationComponents.Configuration.CommonCommunicationSettings;

namespace CommonComponentsEC7.Configuration
{
    /// <summary>
    /// EC7's settings for its common components (update check, contact form), read from
    /// CommonComponentsEC7.config beside this assembly; the defaults point at this machine.
    /// </summary>
    public class Settings : CommonAppSettings, ICommonCommunicationSettings
    {
        private static Settings instance;

        public static Settings Instance()
        {
            return instance ?? (instance = new Settings());
        }

        protected Settings()
        {
        }

        public override string GetConfPath()
        {
            return Path.Combine(Path.GetDirectoryName(typeof(Settings).Assembly.Location), "CommonComponentsEC7.config");
        }

        [DefaultValue("http://127.0.0.1/ec7/updates/{0}/{1}")]
        public string UpdatesAddress { get; set; }

        [DefaultValue("http://127.0.0.1/ec7/contact/?v={0}&l={1}")]
        public string ContactAddress { get; set; }

        [DefaultValue("Contact.html")]
        public string OfflineContactFile { get; set; }

        /// <summary>The running program's version.</summary>
        [SkipThis]
        public new string VersionInfo { get; set; } = (Assembly.GetEntryAssembly() ?? typeof(Settings).Assembly).GetName().Version.ToString();
    }
}
