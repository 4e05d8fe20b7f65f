namespace BraveRex.Common
{
    /// <summary>
    /// The markers of the report template text that the report localizator looks for.
    /// </summary>
    public static class ReportConsts
    {
        /// <summary>
        /// Written before a localization key that the localization file replaces, as in
        /// <c>loc="Key"</c>; the key ends at the closing double quote.
        /// </summary>
        public const string ENCODING_LOCALIZATIONKEY = "loc=\"";

        /// <summary>
        /// Finds a link to a sub-template, <c>[link &lt;path&gt; </c>; group 1 is the link's path.
        /// </summary>
        public const string ENCODING_KEYWORD = "\\[link <([^>]*)> ";

        /// <summary>The extension of a sub-template file.</summary>
        public const string ENCODING_RPT = ".rpt";
    }
}
