/*
 * Checks a named feature out of a licensing library and reports whether it succeeded. CheckLicense
 * hooks assembly resolution, builds one cached LicenseClient on first use, and passes the feature
 * name, a fixed checkout code and the option flag to the library's checkout. RunLicenseManager
 * starts an external program, waits for it to exit, and then discards the cached client so that
 * the next check builds a new one. OnAssemblyResolve loads three known assembly names from one
 * file beside the executing assembly.
 */
namespace ONGKBOKGKBCKKPMGOGABLNLLKNKBEANBEDEO
{
    using System;
    using System.Diagnostics;
    using System.IO;
    using System.Linq;
    using Welvidex.Protection.Managed;

    internal static class LicenseChecker
    {
        /// <summary>
        /// Created lazily by InitializeLicenseClient and reset to null by RunLicenseManager, so it
        /// lives across CheckLicense calls.
        /// </summary>
        private static LicenseClient licenseClient;
        /// <summary>
        /// Assigned only in the static constructor and passed unchanged to every checkout.
        /// </summary>
        private static readonly int CheckOutCode;

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static bool CheckLicense(string applicationName, string featureName, bool checkOutOption = false, string language = "en")
        {
            // There is no catch, so an exception thrown while building the client or checking out
            // reaches the caller instead of returning false.
            bool flag = false;
            try
            {
                // The handler is attached before the client is built so that assembly loads caused
                // by construction or checkout can be resolved; the finally block detaches it even
                // when an exception is thrown.
                AppDomain.CurrentDomain.AssemblyResolve += new ResolveEventHandler(OnAssemblyResolve);

                InitializeLicenseClient(applicationName, language);

                flag = licenseClient.CheckOut(featureName, CheckOutCode, checkOutOption);
            }
            finally
            {
                AppDomain.CurrentDomain.AssemblyResolve -= new ResolveEventHandler(OnAssemblyResolve);
            }

            return flag;
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static void RunLicenseManager()
        {
            // Builds the program path under the 32-bit Common Program Files folder and blocks the
            // caller until that process exits.
            Process.Start(Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.CommonProgramFilesX86), OCJMNCOPBLKPCMPFDOHJFJFPLCDKOMNBKDGK.BEEIBCCMONLOHDHGOJDAKHLPFIJHGBBNCIOG.FFOHOPFCEFIGBDCBAJLKKNMGIHLKBOFMLEFI(5234), OCJMNCOPBLKPCMPFDOHJFJFPLCDKOMNBKDGK.BEEIBCCMONLOHDHGOJDAKHLPFIJHGBBNCIOG.FFOHOPFCEFIGBDCBAJLKKNMGIHLKBOFMLEFI(5252))).WaitForExit();

            // Clearing the cache makes the next CheckLicense create a new client instead of
            // reusing the earlier one.
            licenseClient = null;
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private static System.Reflection.Assembly OnAssemblyResolve(object sender, ResolveEventArgs args)
        {
            string assemblyName = args.Name.Split(',').FirstOrDefault();

            if (assemblyName == OCJMNCOPBLKPCMPFDOHJFJFPLCDKOMNBKDGK.BEEIBCCMONLOHDHGOJDAKHLPFIJHGBBNCIOG.FFOHOPFCEFIGBDCBAJLKKNMGIHLKBOFMLEFI(5292)
                || assemblyName == OCJMNCOPBLKPCMPFDOHJFJFPLCDKOMNBKDGK.BEEIBCCMONLOHDHGOJDAKHLPFIJHGBBNCIOG.FFOHOPFCEFIGBDCBAJLKKNMGIHLKBOFMLEFI(5320)
                || assemblyName == OCJMNCOPBLKPCMPFDOHJFJFPLCDKOMNBKDGK.BEEIBCCMONLOHDHGOJDAKHLPFIJHGBBNCIOG.FFOHOPFCEFIGBDCBAJLKKNMGIHLKBOFMLEFI(5352))
            {
                string currentExecutablePath = Path.GetDirectoryName(System.Reflection.Assembly.GetExecutingAssembly().Location);
                // All three matched names resolve to this same single file in the executing
                // assembly's directory.
                string assemblyPath = Path.Combine(currentExecutablePath, OCJMNCOPBLKPCMPFDOHJFJFPLCDKOMNBKDGK.BEEIBCCMONLOHDHGOJDAKHLPFIJHGBBNCIOG.FFOHOPFCEFIGBDCBAJLKKNMGIHLKBOFMLEFI(5386));

                if (File.Exists(assemblyPath) == true)
                {
                    return System.Reflection.Assembly.LoadFrom(assemblyPath);
                }
            }

            // Returning null for other names or a missing file leaves resolution to the runtime's
            // default handling.
            return null;
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private static void InitializeLicenseClient(string applicationName, string language = "en")
        {
            // Only the first call's applicationName and language take effect until
            // RunLicenseManager clears the cache.
            if (licenseClient != null)
            {
                return;
            }

            LanguageCode languageCode;

            if (language == OCJMNCOPBLKPCMPFDOHJFJFPLCDKOMNBKDGK.BEEIBCCMONLOHDHGOJDAKHLPFIJHGBBNCIOG.FFOHOPFCEFIGBDCBAJLKKNMGIHLKBOFMLEFI(5420))
            {
                languageCode = LanguageCode.fr;
            }
            else if (language == OCJMNCOPBLKPCMPFDOHJFJFPLCDKOMNBKDGK.BEEIBCCMONLOHDHGOJDAKHLPFIJHGBBNCIOG.FFOHOPFCEFIGBDCBAJLKKNMGIHLKBOFMLEFI(5428))
            {
                languageCode = LanguageCode.en;
            }
            else
            {
                // Any language other than the two matched strings falls back to the enum's default
                // value.
                languageCode = default(LanguageCode);
            }

            licenseClient = new LicenseClient(applicationName, languageCode);
        }

        private class LicenseClient
        {
            private WelvidexInfo welvidexInfo;

            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            public LicenseClient(string applicationName, LanguageCode language)
            {
                PDPHLLHNKJMIDMCAEKLBNDDOBDBNNAPHNCKH.OOLGACIPNHKMMHEGJDGFLKCBAHHMBKHANPGO.SLV0fFIsptsZtjvFft17();

                if (welvidexInfo == null)
                {
                    // The library object is set up with the application name, the language passed
                    // as its integer value, and the executing assembly's directory as its demo
                    // path.
                    welvidexInfo = new WelvidexInfo(OCJMNCOPBLKPCMPFDOHJFJFPLCDKOMNBKDGK.BEEIBCCMONLOHDHGOJDAKHLPFIJHGBBNCIOG.FFOHOPFCEFIGBDCBAJLKKNMGIHLKBOFMLEFI(5436), applicationName);

                    welvidexInfo.SetSpecificInfo(OCJMNCOPBLKPCMPFDOHJFJFPLCDKOMNBKDGK.BEEIBCCMONLOHDHGOJDAKHLPFIJHGBBNCIOG.FFOHOPFCEFIGBDCBAJLKKNMGIHLKBOFMLEFI(5466), (int)language);
                    welvidexInfo.SetDemoASRPath(Path.GetDirectoryName(System.Reflection.Assembly.GetExecutingAssembly().Location));
                }
            }

            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            public bool CheckOut(string featureName, int code, bool checkOutOption = false)
            {
                var status = false;
                status = welvidexInfo.CheckOut(featureName, code, checkOutOption);
                return status;
            }
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        static LicenseChecker()
        {
            // This runs the same initialization call as the LicenseClient constructor, before
            // CheckOutCode is assigned.
            PDPHLLHNKJMIDMCAEKLBNDDOBDBNNAPHNCKH.OOLGACIPNHKMMHEGJDGFLKCBAHHMBKHANPGO.SLV0fFIsptsZtjvFft17();
            CheckOutCode = 7000;
        }
    }
}
