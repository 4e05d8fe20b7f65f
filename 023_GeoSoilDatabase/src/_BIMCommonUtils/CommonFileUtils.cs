/*
 * Resolves per-application folders under the current user's Personal folder, creating each level
 * on the way. GetApplicationFolder delegates to GetApplicationDocumentsFolder. That method joins
 * the company folder from GetCompanyDocumentsFolder with the application name, so both levels
 * exist before the path is returned.
 */
using System;
using System.IO;

using GeoSoilDatabase.Properties;

namespace _BIMCommonUtils
{
    public class CommonFileUtils
    {
        /// <summary>
        /// Builds the company folder under common application data and creates it if absent.
        /// </summary>
        private static string GetApplicationDataFoler()
        {
            string appData = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData), BIMCommonUtils.Texts.CommonPaths.CompanyName);
            CreateFolder(appData);
            return appData;
        }


        public static string GetApplicationFolder(string applicationName)
        {
            return GetApplicationDocumentsFolder(applicationName);
        }

        public static string GetApplicationDocumentsFolder(string applicationName)
        {
            string appDocData = Path.Combine(GetCompanyDocumentsFolder(), applicationName);
            CreateFolder(appDocData);
            return appDocData;
        }

        private static string GetCompanyDocumentsFolder()
        {
            string appDocData = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.Personal), Resources.CompanyName);
            CreateFolder(appDocData);
            return appDocData;
        }

        /// <summary>
        /// Directory.CreateDirectory also creates any missing parent directories, so the Exists
        /// check only skips a redundant call.
        /// </summary>
        public static void CreateFolder(string path)
        {
            if (!Directory.Exists(path))
            {
                Directory.CreateDirectory(path);
            }
        }
    }
}
