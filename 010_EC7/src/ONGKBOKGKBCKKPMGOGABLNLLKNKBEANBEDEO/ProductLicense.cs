using ONGKBOKGKBCKKPMGOGABLNLLKNKBEANBEDEO;

namespace EC7
{
    /// <summary>
    /// The program's licence check: the product code is checked out from the protection layer
    /// for this version, and the licence manager is the protection layer's own tool.
    /// </summary>
    public static class ProductLicense
    {
        public static bool Check(string version, string productCode, bool checkOut, string language)
        {
            return LicenseChecker.CheckLicense(productCode, version, checkOut, language);
        }

        public static void ShowLicenseManager()
        {
            LicenseChecker.RunLicenseManager();
        }
    }
}
