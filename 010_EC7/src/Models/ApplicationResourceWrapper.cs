namespace EC7.Models
{
    /// <summary>
    /// Reads a text by a "Set.Key" name from the program's string tables; a key no table holds
    /// reads as its own name.
    /// </summary>
    public class ApplicationResourceWrapper
    {
        public static readonly ApplicationResourceWrapper ResourceWrapper = new ApplicationResourceWrapper();

        public string GetText(string name)
        {
            string key = name.Substring(name.LastIndexOf('.') + 1);
            return EC7.Properties.Resources.ResourceManager.GetString(key)
                ?? EC7.Resources.Strings.ResourceManager.GetString(key)
                ?? key;
        }
    }
}
