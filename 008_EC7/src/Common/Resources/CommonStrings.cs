// Strings of the connection model (element names, force types, materials); values in CommonStrings.resx.
namespace EC7.Common.Resources {
    public class CommonStrings {

        private static global::System.Resources.ResourceManager resourceMan;

        private static global::System.Globalization.CultureInfo resourceCulture;

        internal CommonStrings() {
        }

        public static global::System.Resources.ResourceManager ResourceManager {
            get {
                if (object.ReferenceEquals(resourceMan, null)) {
                    resourceMan = new global::System.Resources.ResourceManager("EC7.Common.Resources.CommonStrings", typeof(CommonStrings).Assembly);
                }
                return resourceMan;
            }
        }

        public static global::System.Globalization.CultureInfo Culture {
            get {
                return resourceCulture;
            }
            set {
                resourceCulture = value;
            }
        }

        public static string Element {
            get {
                return ResourceManager.GetString("Element", resourceCulture);
            }
        }

        public static string Kh {
            get {
                return ResourceManager.GetString("Kh", resourceCulture);
            }
        }

        public static string NForceTypeRoz {
            get {
                return ResourceManager.GetString("NForceTypeRoz", resourceCulture);
            }
        }

        public static string NForceTypeSci {
            get {
                return ResourceManager.GetString("NForceTypeSci", resourceCulture);
            }
        }

        public static string UserDefinedMaterial {
            get {
                return ResourceManager.GetString("UserDefinedMaterial", resourceCulture);
            }
        }

        public static string UserDefinedMaterial_C {
            get {
                return ResourceManager.GetString("UserDefinedMaterial_C", resourceCulture);
            }
        }

        public static string UserDefinedMaterial_D {
            get {
                return ResourceManager.GetString("UserDefinedMaterial_D", resourceCulture);
            }
        }

        public static string WoodMaterial {
            get {
                return ResourceManager.GetString("WoodMaterial", resourceCulture);
            }
        }
    }
}
