/*
 * Resolves a SpecialFolderEx value to a folder path through the SHGetFolderPath shell call. Values
 * not defined in the enum are rejected, and path-discovery permission is demanded on the result
 * before it is returned.
 */
using System;
using System.Runtime.InteropServices;
using System.Security.Permissions;
using System.Text;
using SpecialFolders;

namespace GeoSoilDatabase.DB.SpecialFolders
{
    public static class SpecialFoldersHandler
    {
        [DllImport("shfolder.dll", EntryPoint = "SHGetFolderPath", CharSet = CharSet.Auto)]
        private static extern int SHGetFolderPath(IntPtr hwndOwner, int nFolder, IntPtr hToken, int dwFlags, StringBuilder lpszPath);

        /// <summary>
        /// Get special folder path
        /// </summary>
        /// <param name="folder">folder enumerator</param>
        /// <returns>folder path</returns>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static string GetFolderPath(SpecialFolderEx folder)
        {
            // Enum.IsDefined rejects integers cast to the enum, so only named folder identifiers
            // reach the native call.
            if (!Enum.IsDefined(typeof(SpecialFolderEx), folder))
            {
                throw new ArgumentException(OCJMNCOPBLKPCMPFDOHJFJFPLCDKOMNBKDGK.BEEIBCCMONLOHDHGOJDAKHLPFIJHGBBNCIOG.FFOHOPFCEFIGBDCBAJLKKNMGIHLKBOFMLEFI(23342) + folder.ToString());
            }

            const int MAX_PATH = 260;

            // The buffer capacity of MAX_PATH (260 characters) is the space the shell call writes
            // the path into.
            var addrSB = new StringBuilder(MAX_PATH);

            SHGetFolderPath(IntPtr.Zero, (int)folder, IntPtr.Zero, 0, addrSB);

            var folderPath = addrSB.ToString();
            // Demand throws a SecurityException when callers lack path-discovery rights for the
            // returned folder.
            new FileIOPermission(FileIOPermissionAccess.PathDiscovery, folderPath).Demand();

            return folderPath;
        }
    }
}
