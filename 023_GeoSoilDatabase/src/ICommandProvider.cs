namespace GeoSoilDatabase
{
    /// <summary>
    ///   Resource keys of the commands that views declare as <see cref="CommandReference" />.
    ///   (A class, not an interface: net48 takes no constants in interfaces.)
    /// </summary>
    public static class ICommandProvider
    {
        public const string ID_ADD_DYNAMIC_INTERBEDS_AS_FURTHER_DESCRIPTION = "ID_ADD_DYNAMIC_INTERBEDS_AS_FURTHER_DESCRIPTION";
    }
}
