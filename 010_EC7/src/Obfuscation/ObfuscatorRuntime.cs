// Stand-in for the obfuscator's start-up hook that the protected build injected into this
// assembly. The obfuscator's runtime is not part of the source, so the call does nothing.
namespace PDPHLLHNKJMIDMCAEKLBNDDOBDBNNAPHNCKH
{
    internal static class OOLGACIPNHKMMHEGJDGFLKCBAHHMBKHANPGO
    {
        internal static void SLV0fFIsptsZtjvFft17()
        {
        }
    }
}

// The per-instance hooks the protected build put into constructors. Their bodies are not part
// of the source, so they are partial methods without one (the compiler drops their calls).
namespace EC7.TmpViewer
{
    public partial class OpenRectH
    {
        partial void cse(object instance);
    }

    public partial class GapLine
    {
        partial void AENHFKOMDOELCJJKFJCDPBLMPIFDPLMEIOHL(object instance);
    }
}

namespace EC7.Views
{
    public partial class GeometryView
    {
        partial void PrepareView(object view);
    }

    public partial class GeometryStripDataView
    {
        partial void PrepareView(object view);
    }
}

// The protected build's string table and call helpers under the other names the files use.
// They hand on to the assembly's own string table (OCJMNCOPBLKPCMPFDOHJFJFPLCDKOMNBKDGK, which
// decodes nothing without the build's keys) and to the ordinary resource lookup.
namespace Protection
{
    internal static class StringTable
    {
        internal static string Get(int index)
        {
            return OCJMNCOPBLKPCMPFDOHJFJFPLCDKOMNBKDGK.BEEIBCCMONLOHDHGOJDAKHLPFIJHGBBNCIOG.FFOHOPFCEFIGBDCBAJLKKNMGIHLKBOFMLEFI(index);
        }
    }
}

namespace Obfuscation
{
    internal static class Runtime
    {
        internal static string GetString(int index)
        {
            return OCJMNCOPBLKPCMPFDOHJFJFPLCDKOMNBKDGK.BEEIBCCMONLOHDHGOJDAKHLPFIJHGBBNCIOG.FFOHOPFCEFIGBDCBAJLKKNMGIHLKBOFMLEFI(index);
        }

        internal static bool IsBlocked(int index)
        {
            return OCJMNCOPBLKPCMPFDOHJFJFPLCDKOMNBKDGK.BEEIBCCMONLOHDHGOJDAKHLPFIJHGBBNCIOG.MNGAFBCPJCAPDECEPLLFCJPMPMMLGGEELMCL(index);
        }
    }
}

namespace EC7
{
    internal static class ProtectedStrings
    {
        internal static string Get(int index)
        {
            return Obfuscation.Runtime.GetString(index);
        }

        internal static class Table
        {
            internal static string Get(int index)
            {
                return Obfuscation.Runtime.GetString(index);
            }
        }
    }

    internal static class Catalog
    {
        internal static string GetString(int index)
        {
            return Obfuscation.Runtime.GetString(index);
        }
    }

    /// <summary>The protected build's check as GROStressViewer asks it.</summary>
    internal static class ModuleLicense
    {
        internal static class Checker
        {
            internal static bool IsRestricted(int index)
            {
                return Obfuscation.Runtime.IsBlocked(index);
            }
        }
    }

    /// <summary>The string table and its check as GROViewer asks them.</summary>
    internal sealed class LangClient
    {
        internal string GetLocalizatedString(int index)
        {
            return Obfuscation.Runtime.GetString(index);
        }

        internal bool IsOptionEnabled(int index)
        {
            return Obfuscation.Runtime.IsBlocked(index);
        }
    }

    public partial class App
    {
        internal static readonly LangClient LangClientTest = new LangClient();
    }
}

namespace EC7.Properties
{
    public partial class Resources
    {
        private static object GetResourceManager()
        {
            return ResourceManager;
        }

        private static object InvokeGetString(object resourceManager, object name, object culture)
        {
            return ((System.Resources.ResourceManager)resourceManager).GetString((string)name, (System.Globalization.CultureInfo)culture);
        }
    }
}
