/*
 * Registers and unregisters the running executable under the current user's Run key, which Windows
 * reads at logon to start programs. Both methods resolve the primary module path, give up on paths
 * StartupCli rejects, and take the value name from StartupCli.GetValueName, so adding and removing
 * always address the same registry value.
 */
using Microsoft.Win32;

namespace WelbeRa {
    static class StartupHandler {
        const string runKey = "SOFTWARE\\Microsoft\\Windows\\CurrentVersion\\Run";

        /// <summary>
        /// Returns false for an empty or unsupported path, a missing Run key or any registry
        /// exception, and true otherwise, including when the entry was already current.
        /// </summary>
        public static bool AddToStartup() {
            string modulePath = Program.GetPrimaryModuleFile();
            if (string.IsNullOrEmpty(modulePath) || !StartupCli.IsSupportedWelvidexModulePath(modulePath)) {
                return false;
            }

            string valueName = StartupCli.GetValueName(modulePath);

            try {
                using (RegistryKey rk = Registry.CurrentUser.OpenSubKey(runKey, true)) {
                    if (rk == null) {
                        return false;
                    }

                    object currentValue = rk.GetValue(valueName);
                    // Writes only when the value is absent or names a different path, compared
                    // case-insensitively, so repeated calls leave a current entry alone.
                    if (currentValue == null || !string.Equals(currentValue.ToString(), modulePath, StringComparison.OrdinalIgnoreCase)) {
                        rk.SetValue(valueName, modulePath);
                    }
                }
            } catch {
                return false;
            }

            return true;
        }

        public static void RemoveFromStartup() {
            string modulePath = Program.GetPrimaryModuleFile();
            if (string.IsNullOrEmpty(modulePath) || !StartupCli.IsSupportedWelvidexModulePath(modulePath)) {
                return;
            }

            string valueName = StartupCli.GetValueName(modulePath);

            try {
                using (RegistryKey rk = Registry.CurrentUser.OpenSubKey(runKey, true)) {
                    if (rk == null) {
                        return;
                    }

                    // Deletes and reports only when the value exists, so nothing is printed when
                    // the program was not registered.
                    if (rk.GetValue(valueName) != null) {
                        rk.DeleteValue(valueName, false);
                        Console.WriteLine("[" + valueName + "] Removed startup registration");
                    }
                }
            } catch (Exception ex) {
                Console.WriteLine("Could not remove startup registration: " + ex.Message);
            }
        }
    }
}
