using System.Resources;
using BIMCommonUtils.Resources;

namespace BIMCommonUtils.OperationLog
{
    /// <summary>
    /// The operation log's language data: localized entries looked up by key (LanguageData.resx),
    /// in the program's language (CultureInfoResourceManager.CultureInfo).
    /// </summary>
    public class LanguageDataClass
    {
        public const string SK_LOCALIZED_ELEMENT_ID = "SK_LOCALIZED_ELEMENT_ID";

        private static readonly LanguageDataClass instance = new LanguageDataClass();

        private readonly ResourceManager entries = new CultureInfoResourceManager("BIMCommonUtils.OperationLog.LanguageData", typeof(LanguageDataClass).Assembly);

        public static LanguageDataClass Instance
        {
            get { return instance; }
        }

        /// <summary>
        /// The entry of the key in the program's language; a key with no entry gives the key itself.
        /// </summary>
        public string getEntryByKey(string key)
        {
            return entries.GetString(key) ?? key;
        }
    }
}
