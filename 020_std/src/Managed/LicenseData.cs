using System;

namespace Welvidex.Protection.Managed
{
    public enum LicenseModeCs
    {
        NoLic,
        DEMO,
        EVAL,
        EDU,
        NORMAL,
        RESELL,
        INTERNAL,
        HOME_USE,
    }

    /// <summary>
    /// A licence whose days left and expiration date come from one expiry date; no date means a
    /// lifetime licence.
    /// </summary>
    public abstract class DatedLicenseDataCs : LicenseDataCs
    {
        public DateTime? expiration;

        public override int GetDaysLeft() =>
            expiration.HasValue ? (expiration.Value.Date - DateTime.Today).Days : CryptlexLicenseUtilityManagerCs.GetLifetimeDaysLeft();

        public override string GetExpirationDate() => expiration?.ToString("yyyy-MM-dd") ?? string.Empty;
    }

    public class CryptlexLicenseDataCs : DatedLicenseDataCs
    {
        public string productId = string.Empty;
        public bool trial;
        public string productVersionName = string.Empty;

        public override bool IsCryptlex() => true;
    }

    public class NamedUserLicenseDataCs : CryptlexLicenseDataCs
    {
        public bool active;
    }

    public class CloudFloatingLicenseDataCs : CryptlexLicenseDataCs
    {
        public bool fetched;
    }

    public class FlexLicenseDataCs : DatedLicenseDataCs
    {
        public override bool IsFlex() => true;
    }

    public class QlmLicenseDataCs : DatedLicenseDataCs
    {
        public string productId = string.Empty;

        public override bool IsQlm() => true;
    }

    public class NalpeironLicenseDataCs : DatedLicenseDataCs
    {
        public string productId = string.Empty;

        public override bool IsNalpeiron() => true;
    }
}
