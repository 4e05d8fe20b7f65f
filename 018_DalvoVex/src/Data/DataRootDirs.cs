using System;
using System.IO;

namespace Welvidex.Data
{
    /// <summary>
    /// The folders where the maker's programs keep their data.
    /// </summary>
    public static class DataRootDirs
    {
        /// <summary>The user's folder for licensing data; a setting, under the local application data unless set.</summary>
        public static string UserInfoDir { get; set; } = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData), "Welvidex", "userdata");

        public static string GetUserInfoDir()
        {
            Directory.CreateDirectory(UserInfoDir);
            return UserInfoDir;
        }
    }

    public static class FS
    {
        public static string CombineFile(string directory, string fileName) => Path.Combine(directory, fileName);
    }
}
