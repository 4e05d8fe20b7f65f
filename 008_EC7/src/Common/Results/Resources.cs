// Report field names of the capacity results (CommonResults.PrepareReportParameters); values in Resources.resx.
namespace EC7.Common.Results {
    public class Resources {

        private static global::System.Resources.ResourceManager resourceMan;

        private static global::System.Globalization.CultureInfo resourceCulture;

        internal Resources() {
        }

        public static global::System.Resources.ResourceManager ResourceManager {
            get {
                if (object.ReferenceEquals(resourceMan, null)) {
                    resourceMan = new global::System.Resources.ResourceManager("EC7.Common.Results.Resources", typeof(Resources).Assembly);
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

        public static string ALPHAFD {
            get {
                return ResourceManager.GetString("ALPHAFD", resourceCulture);
            }
        }

        public static string ALPHAFD1 {
            get {
                return ResourceManager.GetString("ALPHAFD1", resourceCulture);
            }
        }

        public static string ALPHAFD2 {
            get {
                return ResourceManager.GetString("ALPHAFD2", resourceCulture);
            }
        }

        public static string BETTA {
            get {
                return ResourceManager.GetString("BETTA", resourceCulture);
            }
        }

        public static string FAXRK {
            get {
                return ResourceManager.GetString("FAXRK", resourceCulture);
            }
        }

        public static string FD {
            get {
                return ResourceManager.GetString("FD", resourceCulture);
            }
        }

        public static string FDHMAX {
            get {
                return ResourceManager.GetString("FDHMAX", resourceCulture);
            }
        }

        public static string FH01K {
            get {
                return ResourceManager.GetString("FH01K", resourceCulture);
            }
        }

        public static string FH02K {
            get {
                return ResourceManager.GetString("FH02K", resourceCulture);
            }
        }

        public static string FH1K {
            get {
                return ResourceManager.GetString("FH1K", resourceCulture);
            }
        }

        public static string FH2K {
            get {
                return ResourceManager.GetString("FH2K", resourceCulture);
            }
        }

        public static string FHD {
            get {
                return ResourceManager.GetString("FHD", resourceCulture);
            }
        }

        public static string FMDMAX {
            get {
                return ResourceManager.GetString("FMDMAX", resourceCulture);
            }
        }

        public static string FVD {
            get {
                return ResourceManager.GetString("FVD", resourceCulture);
            }
        }

        public static string FVRD {
            get {
                return ResourceManager.GetString("FVRD", resourceCulture);
            }
        }

        public static string FVRDH {
            get {
                return ResourceManager.GetString("FVRDH", resourceCulture);
            }
        }

        public static string FVRK {
            get {
                return ResourceManager.GetString("FVRK", resourceCulture);
            }
        }

        public static string FVRK1 {
            get {
                return ResourceManager.GetString("FVRK1", resourceCulture);
            }
        }

        public static string FVRK2 {
            get {
                return ResourceManager.GetString("FVRK2", resourceCulture);
            }
        }

        public static string FVRKA {
            get {
                return ResourceManager.GetString("FVRKA", resourceCulture);
            }
        }

        public static string FVRKB {
            get {
                return ResourceManager.GetString("FVRKB", resourceCulture);
            }
        }

        public static string FVRKC {
            get {
                return ResourceManager.GetString("FVRKC", resourceCulture);
            }
        }

        public static string FVRKD {
            get {
                return ResourceManager.GetString("FVRKD", resourceCulture);
            }
        }

        public static string FVRKE {
            get {
                return ResourceManager.GetString("FVRKE", resourceCulture);
            }
        }

        public static string FVRKF {
            get {
                return ResourceManager.GetString("FVRKF", resourceCulture);
            }
        }

        public static string FVRKG {
            get {
                return ResourceManager.GetString("FVRKG", resourceCulture);
            }
        }

        public static string FVRKH {
            get {
                return ResourceManager.GetString("FVRKH", resourceCulture);
            }
        }

        public static string FVRKJ {
            get {
                return ResourceManager.GetString("FVRKJ", resourceCulture);
            }
        }

        public static string FVRKK {
            get {
                return ResourceManager.GetString("FVRKK", resourceCulture);
            }
        }

        public static string FVRKL {
            get {
                return ResourceManager.GetString("FVRKL", resourceCulture);
            }
        }

        public static string FVRKM {
            get {
                return ResourceManager.GetString("FVRKM", resourceCulture);
            }
        }

        public static string FVRK_H {
            get {
                return ResourceManager.GetString("FVRK_H", resourceCulture);
            }
        }

        public static string K190 {
            get {
                return ResourceManager.GetString("K190", resourceCulture);
            }
        }

        public static string K290 {
            get {
                return ResourceManager.GetString("K290", resourceCulture);
            }
        }

        public static string N {
            get {
                return ResourceManager.GetString("N", resourceCulture);
            }
        }

        public static string NEF {
            get {
                return ResourceManager.GetString("NEF", resourceCulture);
            }
        }

        public static string NSP {
            get {
                return ResourceManager.GetString("NSP", resourceCulture);
            }
        }

        public static string R2SUM {
            get {
                return ResourceManager.GetString("R2SUM", resourceCulture);
            }
        }

        public static string RMAX {
            get {
                return ResourceManager.GetString("RMAX", resourceCulture);
            }
        }

        public static string W1 {
            get {
                return ResourceManager.GetString("W1", resourceCulture);
            }
        }

        public static string W2 {
            get {
                return ResourceManager.GetString("W2", resourceCulture);
            }
        }

        public static string X1 {
            get {
                return ResourceManager.GetString("X1", resourceCulture);
            }
        }

        public static string Z1 {
            get {
                return ResourceManager.GetString("Z1", resourceCulture);
            }
        }
    }
}
