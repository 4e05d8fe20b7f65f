using System;

namespace CommonControls.Configuration
{
    /// <summary>
    /// Application settings kept in the program's .config file.
    /// </summary>
    public interface ICommonAppSettings
    {
        string VersionInfo { get; set; }

        void Load();

        void Save();
    }

    /// <summary>
    /// Thrown where a settings class does not give the path of its configuration file.
    /// </summary>
    public class ConfigurationNotImplementedException : Exception
    {
        public ConfigurationNotImplementedException(string message) : base(message)
        {
        }
    }
}
