namespace BraveRex.Converters
{
    /// <summary>Values of the Roman digits, read by Strings.RomanToNumber through Enum.Parse.</summary>
    public enum RomanNumeral
    {
        I = 1,
        V = 5,
        X = 10,
        L = 50,
        C = 100,
        D = 500,
        M = 1000,
    }
}
