/*
 * Resolves the path of a local database file and wraps it as a connection string.
 * GetConnectionString puts data source= in front of the path from GetDatabaseFilePath, so a path
 * C:\D\x.db becomes data source=C:\D\x.db. GetDatabaseFilePath copies the file from the folder of
 * the executing assembly's first loaded module when the local copy is missing or
 * GeoDBCompareVersion reports differing versions. It repeats this check on every call.
 */
using System.IO;
using System.Reflection;

namespace GeoSoilDatabase.DB
{
    using GeoSoilDatabase.DB.SpecialFolders;

    public partial class LocationGeoDB
    {
        //[привязка к файлу геобазы грунтов]
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static string GetConnectionString()
        {
            string connectionString = "data source=" + GetDatabaseFilePath();
            return connectionString;
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private static string GetDatabaseFilePath()
        {
            var dbPath = FileUtil.GetApplicationDataBasesFolder();
            var dbFullName = Path.Combine(dbPath, OCJMNCOPBLKPCMPFDOHJFJFPLCDKOMNBKDGK.BEEIBCCMONLOHDHGOJDAKHLPFIJHGBBNCIOG.FFOHOPFCEFIGBDCBAJLKKNMGIHLKBOFMLEFI(23280));

            // A missing file forces a copy, and the version comparison below runs only when the
            // file already exists.
            bool copyRequired = !File.Exists(dbFullName);

            string resName = Assembly.GetExecutingAssembly().GetLoadedModules()[0].FullyQualifiedName;
            var sourcePath = Path.GetDirectoryName(resName);
            // The source file is looked up beside the loaded module, not in the current directory.
            var sourceFullName = Path.Combine(sourcePath, OCJMNCOPBLKPCMPFDOHJFJFPLCDKOMNBKDGK.BEEIBCCMONLOHDHGOJDAKHLPFIJHGBBNCIOG.FFOHOPFCEFIGBDCBAJLKKNMGIHLKBOFMLEFI(23308));

            if (!copyRequired)
            {
                if (!GeoDBCompareVersion.EqualDBVersions(sourceFullName, dbFullName))
                {
                    copyRequired = true;
                }
            }

            if (copyRequired)
            {
                var usrPath = SpecialFolders.DataHelper.WorkingFolderPath;

                if (!Directory.Exists(usrPath))
                {
                    Directory.CreateDirectory(usrPath);
                }

                if (File.Exists(dbFullName))
                {
                    // File.Copy with overwrite throws on a read-only target, so the attributes are
                    // reset to Normal first.
                    File.SetAttributes(dbFullName, FileAttributes.Normal);
                }
                File.Copy(sourceFullName, dbFullName, true);
            }

            return dbFullName;
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public LocationGeoDB()
        {
            PDPHLLHNKJMIDMCAEKLBNDDOBDBNNAPHNCKH.OOLGACIPNHKMMHEGJDGFLKCBAHHMBKHANPGO.SLV0fFIsptsZtjvFft17();
            ok((object)this);
        }
    }
}
