// Stand-in for the obfuscator's runtime helpers that the build lacks. The string table and the
// integrity table are not shipped: hidden strings stay hidden (an empty string is returned) and
// every integrity check passes; the instance and module hooks do nothing.
namespace OCJMNCOPBLKPCMPFDOHJFJFPLCDKOMNBKDGK
{
	internal static class BEEIBCCMONLOHDHGOJDAKHLPFIJHGBBNCIOG
	{
		internal static string FFOHOPFCEFIGBDCBAJLKKNMGIHLKBOFMLEFI(int b) { return ""; }

		internal static bool MNGAFBCPJCAPDECEPLLFCJPMPMMLGGEELMCL(int b) { return true; }
	}
}

namespace PDPHLLHNKJMIDMCAEKLBNDDOBDBNNAPHNCKH
{
	internal static class OOLGACIPNHKMMHEGJDGFLKCBAHHMBKHANPGO
	{
		internal static void SLV0fFIsptsZtjvFft17() { }
	}
}

namespace BraveRex.TechnicalDrawing.Painting
{
	internal partial class LinePainter { internal static void AENHFKOMDOELCJJKFJCDPBLMPIFDPLMEIOHL(object o) { } }
	internal partial class PaintingExtension { internal static void AENHFKOMDOELCJJKFJCDPBLMPIFDPLMEIOHL(object o) { } }
	internal partial class PaintingSupport { internal static void AENHFKOMDOELCJJKFJCDPBLMPIFDPLMEIOHL(object o) { } }
}

namespace RuntimeSupport
{
	internal partial class RuntimeBootstrap { internal static void InitializeInstance(object o) { } }
}

namespace MetadataHandles
{
	internal partial class MetadataHandleResolver { internal static void InitializeInstance(object o) { } }
}
