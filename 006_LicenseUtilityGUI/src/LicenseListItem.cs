/*
 * Turns one LicenseDataCs record into a bindable row for license lists, flattening its
 * subtype-specific fields into display strings at construction. The constructor resolves the
 * product id, the display name, days left and the expiration text, the license type, and the
 * license system with its trial flag. It translates labels through the ITranslator it keeps.
 * Expiration status and its colour are computed from the expiration text on each read, and the
 * setters raise change notifications so that edits reach the view.
 */
using Welvidex.Protection.Managed;
using resourcesGui;
using System;
using System.Windows.Media;

namespace LicenseUtility.GUI
{
    public class LicenseListItem : DataContextBase
    {
        /// <summary>
        /// Kept for GetLicenseTypeString, which the constructor calls only after assigning this
        /// field.
        /// </summary>
        private ITranslator translator;
        string productId;
        string productName;
        string serialNumber;
        string activationKey;
        string daysLeft;
        string expirationDate;
        string licenseType;
        bool isTrial;
        LicenseSystem licenseSystem;

        public string ProductId
        {
            get { return productId; }
            set { productId = value; FirePropertyChanged(nameof(ProductId)); }
        }
        public string ProductName
        {
            get { return productName; }
            set { productName = value; FirePropertyChanged(nameof(ProductName)); }
        }
        public string SerialNumber
        {
            get { return serialNumber; }
            set { serialNumber = value; FirePropertyChanged(nameof(SerialNumber)); }
        }
        public string ActivationKey
        {
            get { return activationKey; }
            set { activationKey = value; FirePropertyChanged(nameof(ActivationKey)); }
        }
        public string DaysLeft
        {
            get { return daysLeft; }
            set { daysLeft = value; FirePropertyChanged(nameof(DaysLeft)); }
        }
        /// <summary>
        /// Computed on each read. It is true only when the text parses as a date earlier than the
        /// current time. Empty or unparsable text, such as the translated Lifetime label, counts as
        /// not expired.
        /// </summary>
        public bool IsExpired
        {
            get
            {
                if (!string.IsNullOrEmpty(expirationDate) &&
                    DateTime.TryParse(expirationDate, out DateTime expiration))
                {
                    return expiration < DateTime.Now;
                }
                return false;
            }
        }
        public string ExpirationDate
        {
            get { return expirationDate; }
            set
            {
                expirationDate = value;
                // IsExpired and ExpirationDateColor are both derived from this field, so they are
                // announced along with it.
                FirePropertiesChanged(nameof(IsExpired), nameof(ExpirationDateColor));
                FirePropertyChanged(nameof(ExpirationDate));
            }
        }
        public Brush ExpirationDateColor
        {
            get
            {
                // Red for expired and green otherwise, including when no date can be parsed.
                return IsExpired ? Brushes.Red : Brushes.Green;
            }
        }
        public string LicenseType
        {
            get { return licenseType; }
            set
            {
                licenseType = value;
                FirePropertyChanged(nameof(LicenseType));
            }
        }
        /// <summary>
        /// Read-only; it is set only in the constructor and only for CryptlexLicenseDataCs records.
        /// </summary>
        public bool IsTrial
        {
            get { return isTrial; }
        }
        public bool IsFlex
        {
            get { return licenseSystem == LicenseSystem.Flex; }
        }
        public bool IsCryptlex
        {
            get { return licenseSystem == LicenseSystem.Cryptlex; }
        }
        public bool IsQlm
        {
            get { return licenseSystem == LicenseSystem.Qlm; }
        }
        public bool IsNalpeiron
        {
            get { return licenseSystem == LicenseSystem.Nalpeiron; }
        }
        public LicenseListItem(ITranslator translator, LicenseDataCs licenseData)
        {
            this.translator = translator;

            // Only these three subtypes carry a productId; for any other record it stays null.
            if (licenseData is CryptlexLicenseDataCs cryptlexLicense)
            {
                productId = cryptlexLicense.productId;
            }
            else if (licenseData is QlmLicenseDataCs qlmLicense)
            {
                productId = qlmLicense.productId;
            }
            else if (licenseData is NalpeironLicenseDataCs nalpeironLicense)
            {
                productId = nalpeironLicense.productId;
            }

            productName = GetProductDisplayName(licenseData, translator);

            serialNumber = licenseData.serialNumber;
            activationKey = licenseData.key;

            int daysLeftValue = licenseData.GetDaysLeft();
            // Days left are compared with the lifetime value from CryptlexLicenseUtilityManagerCs.
            // The Lifetime label replaces both days and date only for three systems, so a record
            // for which IsFlex is true still shows the raw number.
            bool isLifetime = daysLeftValue == CryptlexLicenseUtilityManagerCs.GetLifetimeDaysLeft();
            if (isLifetime &&
                (licenseData.IsCryptlex() || licenseData.IsQlm() || licenseData.IsNalpeiron()))
            {
                daysLeft = expirationDate = translator.Translate(TranslatableStringIds.Lifetime, "Lifetime");
            }
            else
            {
                daysLeft = daysLeftValue.ToString();
                expirationDate = licenseData.GetExpirationDate();
                // A parsable date is rewritten as a two-digit day, an abbreviated month name and a
                // four-digit year in the current culture. Text that doesn't parse is kept
                // unchanged.
                if (DateTime.TryParse(expirationDate, out DateTime expiration))
                {
                    expirationDate = expiration.ToString("dd-MMM-yyyy");
                }
            }

            licenseType = GetLicenseTypeString(licenseData.licenseMode);

            if (licenseData.IsCryptlex())
            {
                licenseSystem = LicenseSystem.Cryptlex;
                // A record that isn't a CryptlexLicenseDataCs leaves isTrial false.
                isTrial = (licenseData as CryptlexLicenseDataCs)?.trial ?? false;
            }
            else if (licenseData.IsFlex())
            {
                licenseSystem = LicenseSystem.Flex;
            }
            else if (licenseData.IsQlm())
            {
                licenseSystem = LicenseSystem.Qlm;
            }
            else if (licenseData.IsNalpeiron())
            {
                licenseSystem = LicenseSystem.Nalpeiron;
            }

            // A trial replaces the mode-based license type with the translated Trial label.
            if (isTrial)
            {
                licenseType = GetStrTrial(translator);
            }
        }

        /// <summary>
        /// Builds the product label by record type. A CryptlexLicenseDataCs trial uses its product
        /// name plus the Trial label when a translator is given, and other CryptlexLicenseDataCs
        /// records use the version name and release version. NalpeironLicenseDataCs records use the
        /// product name alone, and all others join product name and release version. For example,
        /// product name "P" with release version "0" yields "P DTS".
        /// </summary>
        public static string GetProductDisplayName(LicenseDataCs licenseData, ITranslator translator = null)
        {
            string releaseVersion = licenseData?.releaseVersion ?? string.Empty;
            if (releaseVersion == "0")
                releaseVersion = "DTS";

            string name;
            if (licenseData is CryptlexLicenseDataCs cryptlexLicense)
            {
                if (cryptlexLicense.trial)
                {
                    name = cryptlexLicense.productName;
                    if (translator != null)
                        name += " " + GetStrTrial(translator);
                }
                else
                {
                    name = cryptlexLicense.productVersionName + " " + releaseVersion;
                }
            }
            else if (licenseData is NalpeironLicenseDataCs)
            {
                name = licenseData.productName;
            }
            else
            {
                name = licenseData.productName + " " + releaseVersion;
            }

            // Joining two empty parts leaves " ", which counts as whitespace here. Only an
            // inactive named-user record or an unfetched cloud floating record then falls back to
            // the bare product name, which may itself be empty.
            if (string.IsNullOrWhiteSpace(name) &&
                ShouldDisplayOnlyProductName(licenseData))
            {
                name = licenseData.productName;
            }

            return name;
        }

        private static bool ShouldDisplayOnlyProductName(LicenseDataCs licenseData)
        {
            if (licenseData is NamedUserLicenseDataCs namedUserLicense &&
                !namedUserLicense.active)
            {
                return true;
            }

            if (licenseData is CloudFloatingLicenseDataCs cloudFloatingLicense &&
                !cloudFloatingLicense.fetched)
            {
                return true;
            }

            return false;
        }

        private static string GetStrTrial(ITranslator translator)
        {
            // Returns an empty string when no translator is given.
            return translator?.Translate(TranslatableStringIds.Trial, "Trial") ?? string.Empty;
        }

        /// <summary>
        /// Maps each known mode to its translated label; any other value shows "-".
        /// </summary>
        private string GetLicenseTypeString(LicenseModeCs licenseType)
        {
            switch (licenseType)
            {
                case LicenseModeCs.DEMO:
                    return translator.Translate(TranslatableStringIds.Demo, "Demo");
                case LicenseModeCs.EVAL:
                    return translator.Translate(TranslatableStringIds.Evaluation, "Evaluation");
                case LicenseModeCs.EDU:
                    return translator.Translate(TranslatableStringIds.Educational, "Educational");
                case LicenseModeCs.NORMAL:
                    return translator.Translate(TranslatableStringIds.Commercial, "Commercial");
                case LicenseModeCs.RESELL:
                    return translator.Translate(TranslatableStringIds.Reseller, "Reseller");
                case LicenseModeCs.INTERNAL:
                    return translator.Translate(TranslatableStringIds.Internal, "Internal");
                case LicenseModeCs.HOME_USE:
                    return translator.Translate(TranslatableStringIds.HomeUse, "Home Use");
                default:
                    return "-";
            }
        }
    }
}
