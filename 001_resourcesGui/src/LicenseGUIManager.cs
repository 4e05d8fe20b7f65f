using resourcesGui.WelvidexLicenseWizard;

namespace resourcesGui
{
    public static class LicenseGUIManager
    {
        /// <summary>
        /// The licence manager's text for the id; the fallback when there is no manager or no text.
        /// </summary>
        public static string Translate(ILicenseWrapperManager licenseManager, TranslatableStringIds stringId, string fallbackString = "")
        {
            string text = licenseManager?.Translate((int)stringId, fallbackString);
            return string.IsNullOrEmpty(text) ? fallbackString : text;
        }
    }
}
