namespace BaseConnectionModule.Properties {

    /// <summary>
    /// The report engine's settings (ReportParser): the font size of its styles, whether the
    /// template's conditional blocks are analysed, and whether markers are collected.
    /// </summary>
    internal sealed class Settings : global::System.Configuration.ApplicationSettingsBase {

        private static Settings defaultInstance = ((Settings)(global::System.Configuration.ApplicationSettingsBase.Synchronized(new Settings())));

        public static Settings Default {
            get {
                return defaultInstance;
            }
        }

        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("9")]
        public string FontSize {
            get {
                return ((string)(this["FontSize"]));
            }
        }

        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("True")]
        public bool DeleteConditional {
            get {
                return ((bool)(this["DeleteConditional"]));
            }
        }

        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("True")]
        public bool Marker {
            get {
                return ((bool)(this["Marker"]));
            }
        }
    }
}
