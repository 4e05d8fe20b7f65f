namespace BraveRex
{
    /// <summary>
    /// The assembly's protected strings, read by number from its protected string table
    /// (OCJMNCOPBLKPCMPFDOHJFJFPLCDKOMNBKDGK, the project's own class linked from 009_EC7).
    /// </summary>
    internal static class StringTable
    {
        internal static string Get(int number)
        {
            return OCJMNCOPBLKPCMPFDOHJFJFPLCDKOMNBKDGK.BEEIBCCMONLOHDHGOJDAKHLPFIJHGBBNCIOG.FFOHOPFCEFIGBDCBAJLKKNMGIHLKBOFMLEFI(number);
        }
    }
}
