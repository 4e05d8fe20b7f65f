/*
 * Holds fixed licensing settings and the addresses built from one base address. The web service,
 * self help and trial registration addresses all change together when BaseUrl changes, and only
 * code inside the assembly can set it.
 */
using System;

namespace DalvoVex.QLM
{
    /// <summary>
    /// Contains settings for this software.
    /// </summary>
    public class Settings
    {
        public string BaseUrl { get { return m_baseurl; } internal set { m_baseurl = value; } }
        public string WebServiceUrl { get { return this.BaseUrl.Plus("/v1"); } }
        public string SelfHelpUrl { get { return this.BaseUrl.Plus("/selfhelp.aspx"); } }
        public string TrialRegistrationUrl { get { return this.BaseUrl.Plus("/webtrial2.aspx"); } }
        public string QlmEngineVersion { get { return "14.4"; } }
        public string CommunicationKey { get { return "14071007206"; } }
        /// <summary>
        /// Reading this creates the local application data folder if it is missing, the same folder
        /// the message log files use.
        /// </summary>
        public string UserDataDirPath { get {
                string path = Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData).Plus("/QlmLicenseWeb");
                
                if (!path.Exists()) { path.iDirCreate(); }
                
                return path;
            } }
            
        /// <summary>
        /// One shared instance, created once when the type is first used.
        /// </summary>
        public static Settings Default { get; } = new Settings();

        /// <summary>The application identifier sent to the licence library.</summary>
        public string ApplicationID { get; set; } = string.Empty;
        public string RegistryKeyPath { get; set; } = @"Software\Welvidex\License Manager";
        public string RegistryValueName { get; set; } = "QlmLicense";

        private string m_baseurl = "https://v2.licenses2.com";
    }
}
