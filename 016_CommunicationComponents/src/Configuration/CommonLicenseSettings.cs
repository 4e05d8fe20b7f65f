using System;
using System.Linq.Expressions;
using CommonControls.Configuration;

namespace CommunicationComponents.Configuration
{
    public enum ProtectionMode
    {
        TrialMode,
        NetworkMode,
        StandAloneMode,
        DongleMode
    }
}

namespace CommunicationComponents.Configuration.CommonLicenseSettings
{
    /// <summary>
    /// Licence mode, licence files and the web licence pages of an application.
    /// </summary>
    public interface ICommonLicenseSettings : ICommonAppSettings
    {
        ProtectionMode ProtMode { get; set; }
        string ServerAddress { get; set; }
        string LicenseFolder { get; }
        string LicenseFilename { get; }
        string TrialLicenseFolder { get; }
        string TrialLicenseFilename { get; }
        string TrialLicenseOrderNumber { get; }
        string RegisterTrialAddress { get; }
        string ActivateTrialAddress { get; }
        string ActivateNodelockedAddress { get; }

        /// <summary>Saves the one setting the expression names.</summary>
        void SaveMemberOnly(Expression<Func<object>> propertyNameLambda);
    }
}
