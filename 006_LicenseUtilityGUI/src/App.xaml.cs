using resourcesGui;
using System.Collections.Generic;
using System.Windows;
using Welvidex.Protection.Managed;

namespace LicenseUtility.GUI
{
    public partial class App : Application
    {
        private void OnStartup(object sender, StartupEventArgs e)
        {
            var cryptlexManager = new CryptlexLicenseUtilityManagerCs();
            NamedUserSettings.Apply(System.Configuration.ConfigurationManager.AppSettings, cryptlexManager);
            var services = new List<object> { new FlexLicenseUtilityManagerCs(), cryptlexManager };
            new NavigatorWindow(services, new PromptTranslator(cryptlexManager), new HomePageGenerator()).Show();
        }

        /// <summary>Texts come from the licence layer's prompts.</summary>
        private class PromptTranslator : ITranslator
        {
            private readonly LicenseUtilityManagerCs manager;

            public PromptTranslator(LicenseUtilityManagerCs manager) => this.manager = manager;

            public string Translate(TranslatableStringIds stringId, string fallbackString = "") => manager.GetPrompt((int)stringId, fallbackString);
        }
    }
}
