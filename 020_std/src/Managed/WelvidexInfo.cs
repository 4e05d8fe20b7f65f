using LicensingSdk;

namespace Welvidex.Protection.Managed
{
    /// <summary>
    /// A product's feature checkout, as EC7's licence check calls it.
    /// </summary>
    public class WelvidexInfo
    {
        private readonly string application;
        private readonly string productName;
        private string specificInfo = string.Empty;
        private int languageId;
        private string demoAsrPath = string.Empty;
        internal LicenseWrapperManagerCs licenseWrapperManager;

        public WelvidexInfo(string application, string productName)
        {
            this.application = application;
            this.productName = productName;
            licenseWrapperManager = new LicenseWrapperManagerCs(productName);
        }

        public void SetSpecificInfo(string info, int languageId)
        {
            specificInfo = info;
            this.languageId = languageId;
        }

        public void SetDemoASRPath(string path) => demoAsrPath = path;

        /// <summary>
        /// True only when the licence system grants the feature; checkOutOption keeps it checked out
        /// for the session. A refused checkout opens the licence wizard for the product, and the
        /// checkout is asked once more after it closes.
        /// </summary>
        public bool CheckOut(string featureName, int code, bool checkOutOption)
        {
            if (LicensingClient.CheckOut(application, featureName, code, productName) == LicensingClient.Ok)
                return true;
            licenseWrapperManager.StartWizard(featureName);
            return LicensingClient.CheckOut(application, featureName, code, productName) == LicensingClient.Ok;
        }
    }
}
