/*
 * Exposes one shared, thread-synchronized settings object for the dialogs namespace, built once by
 * the static constructor and read through Default.
 */
using System.Configuration;
using System.Runtime.CompilerServices;

namespace BraveRex.Controls.Dialogs.Properties {
    
    
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.VisualStudio.Editors.SettingsDesigner.SettingsSingleFileGenerator", "10.0.0.0")]
    internal sealed class Settings : global::System.Configuration.ApplicationSettingsBase {
        
        /// <summary>
        /// Assigned only in the static constructor, so it is already set when Default is first
        /// read.
        /// </summary>
        private static Settings defaultInstance;
        
        public static Settings Default {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return defaultInstance;
            }
        }
        
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public Settings() {
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        static Settings() {
            // Synchronized returns a synchronized wrapper around the new instance, which is cast
            // back so Default stays typed as Settings.
            defaultInstance = ((Settings)(global::System.Configuration.ApplicationSettingsBase.Synchronized(new Settings())));
        }
    }
}
