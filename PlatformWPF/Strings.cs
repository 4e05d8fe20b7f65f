// PlatformWPF, the maker's platform library that the tree lacks: its string table, looked up by key
// (only the member DBPair calls).
using System.Resources;

namespace PlatformWPF.Resources
{
    public static class Strings
    {
        static readonly ResourceManager manager =
            new ResourceManager("PlatformWPF.Resources.Strings", typeof(Strings).Assembly);

        /// <summary>The string stored under key, or null when there is none.</summary>
        public static string GetString(string key)
        {
            return manager.GetString(key);
        }
    }
}
