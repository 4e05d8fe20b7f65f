using System.Runtime.CompilerServices;

namespace GeoSoilDatabase.DB
{
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "4.0.0.0")]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    public class ResourceGeoDB
    {
        private static global::System.Resources.ResourceManager resourceMan;

        private static global::System.Globalization.CultureInfo resourceCulture;

        internal ResourceGeoDB()
        {
        }

        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        public static global::System.Resources.ResourceManager ResourceManager
        {
            get
            {
                if (object.ReferenceEquals(resourceMan, null))
                {
                    global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager("GeoSoilDatabase.DB.ResourceGeoDB", typeof(ResourceGeoDB).Assembly);
                    resourceMan = temp;
                }
                return resourceMan;
            }
        }

        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        public static global::System.Globalization.CultureInfo Culture
        {
            get
            {
                return resourceCulture;
            }
            set
            {
                resourceCulture = value;
            }
        }

        public static string ApplicationFolder
        {
            get
            {
                return ResourceManager.GetString("ApplicationFolder", resourceCulture);
            }
        }

        public static string DataBasesFolder
        {
            get
            {
                return ((string)(ResourceManager.GetString("DataBasesFolder", resourceCulture)));
            }
        }

        public static string WorkingFolderName
        {
            get
            {
                return ResourceManager.GetString("WorkingFolderName", resourceCulture);
            }
        }
    }
}
