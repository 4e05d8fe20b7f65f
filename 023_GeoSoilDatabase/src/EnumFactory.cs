using System;

namespace GeoSoilDatabase
{
    /// <summary>
    /// Enum labels (consolidation states, moisture types) kept in this assembly's protected string
    /// table; n is the entry's offset.
    /// </summary>
    internal static class EnumFactory
    {
        /// <summary>
        /// The label at offset n, or an empty string when the table can't be read, so a caller
        /// comparing labels takes none of its branches instead of failing.
        /// </summary>
        internal static string GetMessageSafely(int n)
        {
            try
            {
                return Res.String(n);
            }
            catch (Exception)
            {
                return string.Empty;
            }
        }
    }
}
