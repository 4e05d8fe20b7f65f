// Stand-in for the QLM licence library (QlmLicenseLib), not served by any registry.
// Only the members DalvoVex calls. Keys are kept in memory per product and key store; no key is
// ever made or accepted: local validation fails and every server call is refused.
using System;
using System.Collections.Generic;

namespace QlmLicenseLib
{
    public enum ELicenseType { ltNone, ltEvaluation, ltCommercial }

    public enum EStoreKeysTo { stHKLM, stHKCU }

    public enum ReturnStatus { rsOK, rsError }

    public interface ILicenseInfo
    {
        string ComputerKey { get; }
        ReturnStatus DeactivateStatus { get; }
    }

    public class LicenseInfo : ILicenseInfo
    {
        public string ComputerKey { get; set; } = string.Empty;
        public ReturnStatus DeactivateStatus { get; set; } = ReturnStatus.rsError;
    }

    public class QlmLicense
    {
        /// <summary>What the stand-in server answers to every request.</summary>
        public const string ServerRefusal = "Licence server stand-in: request refused.";

        private static readonly Dictionary<string, string[]> store = new Dictionary<string, string[]>();
        private string productGuid = string.Empty, productName = string.Empty, publicKey = string.Empty;
        private int major, minor;

        public EStoreKeysTo StoreKeysTo { get; set; }
        public int ProductId { get; set; }
        public string AppVersion { get; set; }
        public string RegistryPath { get; set; }
        public string RegistryValueName { get; set; }

        public void QueryProduct(string guid, string name, int major, int minor, string version, string customId)
        {
            productGuid = guid;
            productName = name;
            this.major = major;
            this.minor = minor;
        }

        public void SetPublicKey(string key) => publicKey = key ?? string.Empty;
        public string GetPublicKey() => publicKey;
        public string GetProductName() => productName;
        public int GetMajorVersion() => major;
        public int GetMinorVersion() => minor;

        /// <summary>No key is ever validated, so no licence type is known.</summary>
        public ELicenseType GetLicenseType() => ELicenseType.ltNone;
        public void GetProductActivationKey(string activationKey) { }
        public DateTime GetExpiryDate(string url, string activationKey, string computerKey, ref string activationKeyRef) => DateTime.MinValue;
        public DateTime GetMaintenancePlanExpiryDate(string url, string activationKey) => DateTime.MinValue;

        private string StoreId => StoreKeysTo + "/" + productGuid + "/" + productName + "/" + major + "." + minor;

        public void StoreLocalKeys(string activationKey, string computerKey) => store[StoreId] = new[] { activationKey, computerKey };

        public void GetLocalKeys(ref string activationKey, ref string computerKey)
        {
            if (store.TryGetValue(StoreId, out string[] keys))
            {
                activationKey = keys[0];
                computerKey = keys[1];
            }
        }

        public void ClearKeys() => store.Remove(StoreId);

        /// <summary>The vendor's key check is not rebuilt: no computer key validates.</summary>
        public bool IsLicenseValid { get; private set; }

        public string LocalValidate(string computerKey, string computerId)
        {
            IsLicenseValid = false;
            return ServerRefusal;
        }

        /// <summary>The stand-in server answers, so it counts as reachable; its answers refuse.</summary>
        public bool QueryServer(string url, out string response, out DateTime serverDate)
        {
            response = ServerRefusal;
            serverDate = DateTime.Now;
            return true;
        }

        public void ActivateProduct(string url, string activationKey, string computerId, string computerName, string qlmVersion, string userData, out string response) => response = ServerRefusal;
        public void DeactivateProduct(string url, string activationKey, string computerId, out string response) => response = ServerRefusal;

        public bool ValidateProductActivationKey(string url, string activationKey, string computerId, out string errorMessage)
        {
            errorMessage = ServerRefusal;
            return false;
        }

        /// <summary>A refused key counts as blacklisted.</summary>
        public bool ActivationKeyIsBlacklisted(string url, string activationKey) => true;

        public bool ValidateKeys(string url, string activationKey, string computerKey, string computerId, string computerName, string qlmVersion, out string response)
        {
            response = ServerRefusal;
            return false;
        }

        public int GetNetClient(string url, string activationKey, out string response)
        {
            response = ServerRefusal;
            return 0;
        }

        public string GetProductProperties3(string url, string activationKey, out string response)
        {
            response = ServerRefusal;
            return string.Empty;
        }

        public ILicenseInfo GetLicenseInfo4(string url, string activationKey, bool flag, out string response, out string errorMessage)
        {
            response = errorMessage = ServerRefusal;
            return new LicenseInfo();
        }
    }

    public static class QlmLicenseHelper
    {
        /// <summary>Reads a server answer; the stand-in's answers are refusals, so none validates.</summary>
        public static bool ValidateResponse(QlmLicense qlm, string response, out ILicenseInfo info, out string errorText)
        {
            info = new LicenseInfo();
            errorText = string.IsNullOrEmpty(response) ? QlmLicense.ServerRefusal : response;
            return false;
        }
    }

    public class LicenseValidator
    {
        private readonly QlmLicense qlm;

        public LicenseValidator(QlmLicense qlm)
        {
            this.qlm = qlm;
        }

        /// <summary>Keys are not decoded by the stand-in: no key tells its product.</summary>
        public string ValidateActivation(string activationKey) => string.Empty;

        public bool GetInfoFromActivationKey(string activationKey, out string productName, out string major, out string minor)
        {
            productName = major = minor = string.Empty;
            return false;
        }
    }

    public interface IQlmProductProperty
    {
        object Value { get; }
    }

    public class QlmProductProperties
    {
        private readonly Dictionary<string, IQlmProductProperty> properties = new Dictionary<string, IQlmProductProperty>();

        /// <summary>The stand-in server sends no properties, so nothing is read.</summary>
        public void Parse(string xml) { }

        public IQlmProductProperty GetProperty(string category, string name)
        {
            properties.TryGetValue(category + "/" + name, out IQlmProductProperty property);
            return property;
        }
    }
}
