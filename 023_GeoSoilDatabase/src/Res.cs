namespace GeoSoilDatabase
{
    /// <summary>
    /// Labels of this assembly kept in its protected string table; n is the entry's offset.
    /// </summary>
    internal static class Res
    {
        internal static string String(int n)
        {
            return OCJMNCOPBLKPCMPFDOHJFJFPLCDKOMNBKDGK.BEEIBCCMONLOHDHGOJDAKHLPFIJHGBBNCIOG.FFOHOPFCEFIGBDCBAJLKKNMGIHLKBOFMLEFI(n);
        }
    }
}
