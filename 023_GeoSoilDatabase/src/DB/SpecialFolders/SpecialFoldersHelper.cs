/*
 * Builds paths under the common documents folder. CommonFolderPath returns that folder,
 * WorkingFolderPath appends a working folder name, and the two GetPathInRelationTo methods append
 * a further relative path. Every lookup goes through SpecialFoldersHandler.GetFolderPath, so each
 * call queries the shell again instead of reusing an earlier result.
 */
using System.IO;
using SpecialFolders;

namespace GeoSoilDatabase.DB.SpecialFolders
{
    public partial class SpecialFoldersHelper
    {
        /// <summary>
        /// Common documents
        /// </summary>
        public static string CommonFolderPath
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get { return GetSpecialFolderPath(SpecialFolderEx.CommonDocuments) as string; }
        }

        /// <summary>
        /// This calls the handler directly rather than going through CommonFolderPath, but both
        /// resolve the same CommonDocuments folder.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static string WorkingFolderPath(string workingFolderName) { return Path.Combine(SpecialFoldersHandler.GetFolderPath(SpecialFolderEx.CommonDocuments), workingFolderName); }
        /// <summary>
        /// Path.Combine returns path unchanged when it is already rooted, so an absolute argument
        /// ignores the common folder.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static string GetPathInRelationToCommonFolder(string path) { return Path.Combine(CommonFolderPath, path); }
        /// <summary>
        /// GetWorkingFolderPath returns object, so the cast back to string is required. For
        /// example, the arguments W and f\g give &lt;common documents&gt;\W\f\g.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static string GetPathInRelationToWorkingFolder(string workingFolderName, string path) { return Path.Combine((string)GetWorkingFolderPath(workingFolderName), path); }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static object GetSpecialFolderPath(SpecialFolderEx folder) { return SpecialFoldersHandler.GetFolderPath(folder); }
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static object GetWorkingFolderPath(object e) { return WorkingFolderPath((string)e); }
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void InitializeRuntime() { PDPHLLHNKJMIDMCAEKLBNDDOBDBNNAPHNCKH.OOLGACIPNHKMMHEGJDGFLKCBAHHMBKHANPGO.SLV0fFIsptsZtjvFft17(); }
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public SpecialFoldersHelper()
        {
            InitializeRuntime();
            oo((object)this);
        }
    }
}
