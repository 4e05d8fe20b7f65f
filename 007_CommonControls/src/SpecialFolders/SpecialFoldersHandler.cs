/*
 * Turns a SpecialFolderEx value into a folder path through the native shell call SHGetFolderPath.
 * It rejects undefined enum values, then demands path-discovery permission for the returned path
 * before handing it back.
 */
using SpecialFolders;
using System;
using System.Runtime.InteropServices;
using System.Security.Permissions;
using System.Text;
using System.Windows.Controls;

namespace CommonControls.SpecialFolders
{
	public static class SpecialFoldersHandler
	{
		[DllImport("shfolder.dll", CharSet = CharSet.Auto)]
		private static extern int SHGetFolderPath(IntPtr hwndOwner, int nFolder, IntPtr hToken, int dwFlags, StringBuilder lpszPath);

        public static string GetFolderPath(SpecialFolderEx folder)
		{
			if (!Enum.IsDefined(typeof(SpecialFolderEx), folder))
				throw new ArgumentException($"{(folder).ToString()} is not a member of the SpecialFolder enumeration.");

			// The shell writes into this buffer, which is sized to the Windows MAX_PATH length of
			// 260 characters.
			StringBuilder result = new StringBuilder(260);
			SHGetFolderPath(IntPtr.Zero, (int)folder, IntPtr.Zero, 0, result);

			string text = result.ToString();
			new FileIOPermission(FileIOPermissionAccess.PathDiscovery, text).Demand();

			return text;
		}
	}
}
