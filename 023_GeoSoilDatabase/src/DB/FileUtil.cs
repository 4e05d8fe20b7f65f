using System;
using System.IO;

namespace GeoSoilDatabase.DB
{
    /// <summary>
    /// The class of local paths.
    /// </summary>
    public class FileUtil
    {
        #region Folders paths



        /// <summary>
        /// Method to get the path of the folder in which the databases are stored.
        /// </summary>
        /// <returns></returns>
        public static string GetApplicationDataBasesFolder()
        {
            string bimDatabaseFolder;
            string dataBasesPath  = Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData);

            const string separator = "BIMDatabase";

            var _executableDataBasesFolderPath = new[] { dataBasesPath, separator };

            // Path.Combine joins the common folder and the BIMDatabase folder, then the resource
            // folder name is appended here.
            bimDatabaseFolder = Path.Combine(Path.Combine(_executableDataBasesFolderPath), ResourceGeoDB.DataBasesFolder);

            // The folder is created on every call, so callers may write into the returned path at
            // once.
            CreateFolder(bimDatabaseFolder);
            return bimDatabaseFolder;
        }


        protected static void CreateFolder(string path)
        {
            // CreateDirectory also builds any missing parent folders.
            if (!Directory.Exists(path)) Directory.CreateDirectory(path);
        }

        #endregion
    }
}
