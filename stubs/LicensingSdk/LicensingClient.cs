// Stand-in for the vendors' licensing SDKs that the protection layer (020) calls. It holds no
// licence: no key validates, no activation succeeds and every checkout fails.
using System;
using System.Collections.Generic;

namespace LicensingSdk
{
    /// <summary>A licence as the SDK reports it.</summary>
    public sealed class SdkLicense
    {
        public string ProductId, ProductName, VersionName, ReleaseVersion, Key, Serial;
        public DateTime? Expiration;
        public bool Trial;
        public int Mode;
    }

    public static class LicensingClient
    {
        public const int Ok = 0, KeyInvalid = 1, ActivationRefused = 2, CheckoutRefused = 3, FileNotFound = 4;

        public static IList<SdkLicense> GetActivatedLicenses(string vendor) => new List<SdkLicense>();

        public static bool IsKeyValid(string vendor, string key) => false;

        public static int ActivateOnline(string vendor, string key, string serial) =>
            string.IsNullOrWhiteSpace(key) ? KeyInvalid : ActivationRefused;

        public static int ActivateOffline(string vendor, string responseFilePath) =>
            System.IO.File.Exists(responseFilePath) ? ActivationRefused : FileNotFound;

        public static int CheckOut(string vendor, string feature, int code, string server) => CheckoutRefused;

        public static string GetErrorMessage(int code)
        {
            switch (code)
            {
                case Ok: return string.Empty;
                case KeyInvalid: return "The licence key is not valid.";
                case FileNotFound: return "The response file was not found.";
                case CheckoutRefused: return "No licence could be checked out.";
                default: return "The licence activation was refused.";
            }
        }
    }
}
