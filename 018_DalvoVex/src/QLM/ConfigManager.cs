/*
 * Gives one shared Settings and one shared UserSettings instance: each property fetches its type's
 * Default on first read and then keeps returning that cached object.
 */
#pragma warning disable 1591

#region Using Directives

using System.Xml.Serialization;

using QlmLicenseLib;

#endregion

namespace DalvoVex.QLM
{
    internal class ConfigManager
    {
        private static Settings s_machine = null;
        private static UserSettings s_user = null;

        /// <summary>
        /// The private constructor means the class is used only through its static properties.
        /// </summary>
        private ConfigManager()
        {
        }

        public static Settings Machine
        {
            get
            {
                if (s_machine == null)
                {
                    s_machine = Settings.Default;                    
                }
                return s_machine;
            }
        }

        public static UserSettings User
        {
            get
            {
                if(s_user == null)
                {
                    s_user = UserSettings.Default;
                }
                return s_user;
            }
        }
    }
}
