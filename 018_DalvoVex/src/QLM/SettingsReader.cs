using System;
using System.Globalization;
using System.Security;
using System.Xml.Linq;

namespace DalvoVex.QLM
{
    internal static class SettingsReader
    {
        public static Settings ReadSettings() => Settings.Default;

        /// <summary>The user's details as the user settings hold them.</summary>
        public static UserData CreateUserData()
        {
            UserSettings user = ConfigManager.User;
            return new UserData
            {
                FullName = user.UserFullName,
                Email = user.UserEmail,
                Phone = user.UserPhone,
                Company = user.UserCompany
            };
        }
    }

    public class UserData
    {
        public string FullName { get; set; }
        public string Email { get; set; }
        public string Phone { get; set; }
        public string Company { get; set; }

        public string FormatForActivation()
        {
            return new XElement("UserData",
                new XElement("FullName", FullName ?? string.Empty),
                new XElement("Email", Email ?? string.Empty),
                new XElement("Phone", Phone ?? string.Empty),
                new XElement("Company", Company ?? string.Empty)).ToString(SaveOptions.DisableFormatting);
        }
    }

    internal static class SystemInfoReader
    {
        public static SystemInfo ReadSystemInfo()
        {
            return new SystemInfo { ApplicationID = Environment.MachineName, Country = RegionInfo.CurrentRegion.EnglishName };
        }
    }

    public class SystemInfo
    {
        /// <summary>The computer's identifier sent with activations.</summary>
        public string ApplicationID { get; set; }
        public string Country { get; set; }
    }
}
