namespace GeoCommonUtils
{
    public partial class ProjectProperties
    {
        /// <summary>
        /// Culture name of the default working, printout and regional language.
        /// </summary>
        public const string LanguageEnglish = "en-US";
    }
}
