namespace WelbeRa {
    // Which copies of the watcher register themselves to start at logon, and under what name.
    static class StartupCli {
        public static bool IsSupportedWelvidexModulePath(string modulePath) {
            string[] parts = modulePath.Split(Path.DirectorySeparatorChar, Path.AltDirectorySeparatorChar);
            return parts.Contains("Welvidex", StringComparer.OrdinalIgnoreCase)
                && string.Equals(Path.GetFileNameWithoutExtension(modulePath), "WelbeRa", StringComparison.OrdinalIgnoreCase);
        }

        public static string GetValueName(string modulePath) {
            return "Welvidex " + Path.GetFileNameWithoutExtension(modulePath);
        }
    }
}
