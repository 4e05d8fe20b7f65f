using System.Collections.Generic;

namespace BraveRex.Common
{
    /// <summary>
    /// The standard (English) texts and lists the report writers share.
    /// </summary>
    public static class StandardEnglishResources
    {
        /// <summary>The text of a blank static paragraph.</summary>
        public static string Empty => string.Empty;

        /// <summary>
        /// The location codes whose pages are storage pages: those get no page header. The
        /// programs of this tree have none.
        /// </summary>
        public static IEnumerable<string> StorageOrder { get; } = new string[0];
    }
}
