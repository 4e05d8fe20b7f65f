using CommonControls.Configuration;

namespace CommunicationComponents.Configuration.CommonCommunicationSettings
{
    /// <summary>
    /// Addresses of the update check and the contact form. UpdatesAddress and ContactAddress are
    /// format strings: {0} takes the parsed version, {1} the UI culture.
    /// </summary>
    public interface ICommonCommunicationSettings : ICommonAppSettings
    {
        string UpdatesAddress { get; }
        string ContactAddress { get; }
        /// <summary>Offline contact page, relative to the program folder.</summary>
        string OfflineContactFile { get; }
    }
}
