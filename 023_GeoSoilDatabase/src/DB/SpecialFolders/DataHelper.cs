

namespace GeoSoilDatabase.DB.SpecialFolders
{
    /// <summary>
    /// Static facade over SpecialFoldersHelper; each property re-reads its source on every access,
    /// so nothing here is cached.
    /// </summary>
    public static class DataHelper
    {
        #region Special folders

        /// <summary>
        /// Path to common working folder where all data stored
        /// </summary>
        public static string CommonFolderPath => SpecialFoldersHelper.CommonFolderPath;


        /// <summary>
        /// Name of working folder where all data stored.
        /// </summary>
        public static string WorkingFolderName => ResourceGeoDB.WorkingFolderName;

        /// <summary>
        /// Path to folder where all data stored relatively version of mapping
        /// </summary>
        public static string WorkingFolderPath => SpecialFoldersHelper.WorkingFolderPath(WorkingFolderName);

        public static string GetPathInRelationToCommonFolder(string path)
        {
            return SpecialFoldersHelper.GetPathInRelationToCommonFolder(path);
        }
        /// <summary>
        /// Resolves the path against the folder named by WorkingFolderName, so it follows the same
        /// folder as WorkingFolderPath.
        /// </summary>
        public static string GetPathInRelationToWorkingFolder(string path)
        {
            return SpecialFoldersHelper.GetPathInRelationToWorkingFolder(WorkingFolderName, path);
        }
        #endregion
    }
}
