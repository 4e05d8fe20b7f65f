// Stand-in for the obfuscator's runtime hooks that the protected build injected into this
// assembly: the start-up call SLV0fFIsptsZtjvFft17() and the per-instance hooks the constructors
// call. The obfuscator's runtime is not part of the source, so the start-up call does nothing and
// the per-instance hooks are partial methods without a body (the compiler drops their calls).
namespace PDPHLLHNKJMIDMCAEKLBNDDOBDBNNAPHNCKH
{
    internal static class OOLGACIPNHKMMHEGJDGFLKCBAHHMBKHANPGO
    {
        internal static void SLV0fFIsptsZtjvFft17()
        {
        }
    }
}

internal partial class ILLicenseModule
{
    partial void AENHFKOMDOELCJJKFJCDPBLMPIFDPLMEIOHL(object instance);
}

namespace Bootstrap
{
    internal partial class Initializer
    {
        partial void AENHFKOMDOELCJJKFJCDPBLMPIFDPLMEIOHL(object instance);
    }
}

namespace ModuleAccess
{
    internal partial class ModuleTokens
    {
        partial void AENHFKOMDOELCJJKFJCDPBLMPIFDPLMEIOHL(object instance);
    }
}

namespace Markers
{
    internal sealed partial class MarkerAttribute
    {
        partial void AENHFKOMDOELCJJKFJCDPBLMPIFDPLMEIOHL(object instance);
    }
}
