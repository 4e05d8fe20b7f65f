using System.Globalization;
using System.Resources;

namespace CommunicationComponents.Properties
{
    /// <summary>The component's texts (Resources.resx).</summary>
    public static class Resources
    {
        private static ResourceManager resourceManager;

        internal static ResourceManager ResourceManager =>
            resourceManager ?? (resourceManager = new ResourceManager("CommunicationComponents.Properties.Resources", typeof(Resources).Assembly));

        /// <summary>The culture of the texts; null follows the thread's UI culture.</summary>
        public static CultureInfo Culture { get; set; }

        internal static string ContactFormTitle => ResourceManager.GetString("ContactFormTitle", Culture);
        internal static string UpdatesFormTitle => ResourceManager.GetString("UpdatesFormTitle", Culture);
        internal static string ContactFormNavigateErrorMessage => ResourceManager.GetString("ContactFormNavigateErrorMessage", Culture);
        internal static string ContactFormNavigateErrorMessageTitle => ResourceManager.GetString("ContactFormNavigateErrorMessageTitle", Culture);
        internal static string NavigationProblem => ResourceManager.GetString("NavigationProblem", Culture);
        internal static string InformationTitle => ResourceManager.GetString("InformationTitle", Culture);
        internal static string LicenseDelivered => ResourceManager.GetString("LicenseDelivered", Culture);
        internal static string LicenseDeliveredEmpty => ResourceManager.GetString("LicenseDeliveredEmpty", Culture);
        internal static string LicenseMode_RegisterTrial => ResourceManager.GetString("LicenseMode_RegisterTrial", Culture);
        internal static string LicenseMode_ActivateTrialTitle => ResourceManager.GetString("LicenseMode_ActivateTrialTitle", Culture);
        internal static string LicenseMode_ActivateNodelockedTitle => ResourceManager.GetString("LicenseMode_ActivateNodelockedTitle", Culture);
        internal static string LicenseMode_RestartMessage => ResourceManager.GetString("LicenseMode_RestartMessage", Culture);
        internal static string LicenseMode_Title => ResourceManager.GetString("LicenseMode_Title", Culture);
        internal static string LicenseMode_HostidButton => ResourceManager.GetString("LicenseMode_HostidButton", Culture);
        internal static string _r => ResourceManager.GetString("_r", Culture);
        internal static string _culture => ResourceManager.GetString("_culture", Culture);
    }
}
