/*
 * Keeps one shared choice of database language, derived from a culture name. The instance is
 * created on first access through GetThis and sets its language from the current culture, and
 * callers may then overwrite it through DatabaseLanguage. Two static helpers map culture names to
 * LocalizationNameEnum values.
 */
using System.Data.Entity;
using System.Globalization;
using System.Windows;
using System.Windows.Controls;
using System.Xml.Serialization;


namespace GeoSoilDatabase
{
    public class GeoSettings
    {
        private static GeoSettings instance;


        /// <summary>
        /// The constructor's condition is always true, so this default is always replaced when the
        /// instance is built.
        /// </summary>
        private LocalizationNameEnum m_DatabaseLanguage = LocalizationNameEnum.GB_044;

        private GeoSettings()
        {
            if (true)
            {
                m_DatabaseLanguage = GeoSettings.GetEnumDBName2(System.Globalization.CultureInfo.CurrentCulture);

            }
        }

        /// <summary>
        /// Creates the instance on first access and returns that same object afterwards, so a
        /// language set once is seen by every caller.
        /// </summary>
        public static GeoSettings GetThis
        {
            get
            {
                if (instance == null)
                    instance = new GeoSettings();
                return instance;
            }
        }

        public LocalizationNameEnum DatabaseLanguage
        {
            get
            {
                return m_DatabaseLanguage;
            }
            set
            {
                m_DatabaseLanguage = value;
            }
        }


        public static LocalizationNameEnum GetEnumDBName(System.Globalization.CultureInfo cultureInfo)
        {
            string b1;

            // Takes the culture name from the current thread; the mapping below matches
            // GetEnumDBName2.
            b1 = System.Threading.Thread.CurrentThread.CurrentCulture.Name;

            switch (b1)
            {
                case "pl-PL":

                    return LocalizationNameEnum.PL_048;

                case "en-US":

                    return LocalizationNameEnum.US_001;

                case "de-DE":

                    break;

                case "fr-FR":

                    return LocalizationNameEnum.FR_033;

                case "ru-RU":

                    return LocalizationNameEnum.US_001;

                default:

                    break;

            }

            return LocalizationNameEnum.None;
        }

        public static LocalizationNameEnum GetEnumDBName2(System.Globalization.CultureInfo cultureInfo)
        {
            string b1;

            // Matches the exact name, so "fr-FR" gives FR_033, "fr-CA" or "de-DE" give None, and
            // "ru-RU" gives US_001 like "en-US".
            b1 = cultureInfo.Name;

            switch (b1)
            {
                case "pl-PL":

                    return LocalizationNameEnum.PL_048;

                case "en-US":

                    return LocalizationNameEnum.US_001;

                case "de-DE":

                    break;

                case "fr-FR":

                    return LocalizationNameEnum.FR_033;

                case "ru-RU":

                    return LocalizationNameEnum.US_001;

                default:

                    break;

            }
            return LocalizationNameEnum.None;
        }

    }
}
