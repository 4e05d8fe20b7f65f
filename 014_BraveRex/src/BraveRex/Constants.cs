namespace BraveRex
{
    /// <summary>
    /// Defines some constants.
    /// </summary>
    public class Constants
    {        
        /// <summary>
        /// The xml default namespace.
        /// </summary>
        public const string DefaultXmlNamespace = "http://www.vendor.example/Expert/2011/presentation";

        /// <summary>
        /// The common xml namespace.
        /// </summary>
        public const string CommonXmlNamespace = "http://www.vendor.example/Expert/2011";

        /// <summary>
        /// The resources xml namespace.
        /// </summary>
        public const string ResourcesXmlNamespace = "http://www.vendor.example/Expert/2011/Resources";

        /// <summary>
        /// The rounding factor.
        /// </summary>
        public static readonly int RoundFactor = 11;
    }
}
