using QlmLicenseLib;

namespace DalvoVex.QLM
{
    /// <summary>
    /// Validity and state of one product's licence, over the licence library.
    /// </summary>
    public partial class QLMWrapper
    {
        private static QLMWrapper CreateFromProduct(ProductInfo qlmProduct) => new QLMWrapper(qlmProduct);

        /// <summary>A licence is valid when its computer key passes the library's check for this product.</summary>
        public bool IsValid() => !string.IsNullOrEmpty(Keys.ComputerKey) && ValidateLocalKey();

        public bool IsDTSProduct() => IsDTSProduct(ProductName);

        private bool ShouldCheckForReactivation() => !string.IsNullOrEmpty(Keys.ActivationKey) && !string.IsNullOrEmpty(Keys.ComputerKey);

        /// <summary>Keys and state are read again on next use.</summary>
        private void RefreshProduct() => Invalidate();

        private static LicenseState FormatState(QlmLicense license)
        {
            return new LicenseState { IsLocalValidationSuccess = license != null && license.IsLicenseValid };
        }

        private void UpdateState()
        {
            bool active = ValidateLocalComputerKey(Keys.ComputerKey, SystemInfo.ApplicationID);
            state.IsActive = active;
        }

        /// <summary>The computer key must validate locally, for this wrapper's product.</summary>
        private bool ValidateWithProductName(string computerKey, string computerId)
        {
            return ValidateLocalComputerKey(computerKey, computerId) && qlm.GetProductName() == ProductName;
        }

        private bool TryReactivateFromAnotherMachine(string activationKey, UserData userInfo) => Activate(activationKey, userInfo);

        private void UpdateLocalKeys(string activationKey, string computerKey) => StoreLocalKeys(activationKey, computerKey);

        private static bool IsValidUserInfo(UserData userInfo)
        {
            return !string.IsNullOrWhiteSpace(userInfo.FullName) && !string.IsNullOrWhiteSpace(userInfo.Email) && userInfo.Email.Contains("@");
        }
    }
}
