using System.Globalization;
using System.Resources;

namespace BraveRex.Common.Properties
{
    /// <summary>
    /// The texts the reports take from this library (Resources.resx beside this file).
    /// </summary>
    public class Resources
    {
        private static ResourceManager resourceManager;

        internal Resources()
        {
        }

        public static ResourceManager ResourceManager
        {
            get
            {
                if (resourceManager == null)
                {
                    resourceManager = new ResourceManager("BraveRex.Common.Properties.Resources", typeof(Resources).Assembly);
                }
                return resourceManager;
            }
        }

        public static CultureInfo Culture { get; set; }

        /// <summary>The report's engineer logo; the library ships none, so it is empty.</summary>
        public static string EWTemplateLogo => ResourceManager.GetString("EWTemplateLogo", Culture);

        public static string CalcSucceededRptMsg => ResourceManager.GetString("CalcSucceededRptMsg", Culture);

        public static string CalcFailedRptMsg => ResourceManager.GetString("CalcFailedRptMsg", Culture);
    }
}
