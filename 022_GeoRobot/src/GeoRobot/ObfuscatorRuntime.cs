// The obfuscator's runtime names this assembly still calls: the string-table accessor the resource
// designers use (this assembly's own table is ProtectedResources) and the licence module's hook.
using System.Runtime.CompilerServices;

namespace OCJMNCOPBLKPCMPFDOHJFJFPLCDKOMNBKDGK
{
    /// <summary>
    /// The name under which the resource designers reach this assembly's protected string table
    /// (ProtectedResources).
    /// </summary>
    internal static class BEEIBCCMONLOHDHGOJDAKHLPFIJHGBBNCIOG
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static string FFOHOPFCEFIGBDCBAJLKKNMGIHLKBOFMLEFI(int b)
        {
            return GeoRobot.ProtectedResources.GetString(b);
        }
    }
}

internal partial class ILLicenseModule
{
    // The obfuscator's per-instance hook: its runtime is not part of the source, so the partial
    // method has no body and the compiler drops the call.
    partial void Initialize(object instance);
}
