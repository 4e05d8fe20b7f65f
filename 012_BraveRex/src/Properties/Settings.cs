/*
 * Application settings holder built on ApplicationSettingsBase, exposing one shared instance
 * through Default.
 */
namespace BraveRex.Properties
{
    [global::System.Runtime.CompilerServices.CompilerGenerated()]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.VisualStudio.Editors.SettingsDesigner.SettingsSingleFileGenerator", "10.0.0.0")]
    internal sealed partial class Settings : global::System.Configuration.ApplicationSettingsBase
    {
        /// <summary>
        /// Created once when the type initializes and wrapped by Synchronized, the settings base's
        /// synchronized wrapper, so every caller of Default gets this same instance.
        /// </summary>
        private static Settings defaultInstance = ((Settings)(Synchronized(new Settings())));
        
        public static Settings Default
        {
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
            get
            {
                return defaultInstance;
            }
        }
    }
}
