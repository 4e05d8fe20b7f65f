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
        /// The label at offset n, or an empty string when the table can't be read.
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

        /// <summary>
        /// Whether name is the label at offset n. A label the table can't give is no name and
        /// matches nothing, not even an empty name.
        /// </summary>
        internal static bool IsMessage(string name, int n)
        {
            string label = GetMessageSafely(n);
            return label.Length > 0 && name == label;
        }
    }
}
