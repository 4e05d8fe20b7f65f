// Error messages of the connection model's validators; values in ErrorMessages.resx.
namespace EC7.Common.Resources {
    public class ErrorMessages {

        private static global::System.Resources.ResourceManager resourceMan;

        private static global::System.Globalization.CultureInfo resourceCulture;

        internal ErrorMessages() {
        }

        public static global::System.Resources.ResourceManager ResourceManager {
            get {
                if (object.ReferenceEquals(resourceMan, null)) {
                    resourceMan = new global::System.Resources.ResourceManager("EC7.Common.Resources.ErrorMessages", typeof(ErrorMessages).Assembly);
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

        public static string ValidatorForcesMessage {
            get {
                return ResourceManager.GetString("ValidatorForcesMessage", resourceCulture);
            }
        }
    }
}
