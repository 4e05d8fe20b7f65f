namespace EC7
{
    /// <summary>
    /// The program's texts by resource name, in the culture the resources are set to.
    /// </summary>
    internal static class ResourceHelper
    {
        internal static string GetString(string name)
        {
            return Properties.Resources.ResourceManager.GetString(name, Properties.Resources.Culture);
        }
    }
}
