// Stand-in for the obfuscator's runtime hooks that the protected build injected into this
// assembly: the start-up call SLV0fFIsptsZtjvFft17() and the per-instance hooks the constructors
// call. The obfuscator's runtime is not part of the source, so the start-up call does nothing and
// the per-instance hooks are partial methods without a body (the compiler drops their calls).
// The type-token resolver looks the token up in this assembly's module.
namespace PDPHLLHNKJMIDMCAEKLBNDDOBDBNNAPHNCKH
{
    internal static class OOLGACIPNHKMMHEGJDGFLKCBAHHMBKHANPGO
    {
        internal static void SLV0fFIsptsZtjvFft17()
        {
        }
    }
}

namespace CGDPJFGPFALNEKJNPJPKNMCKLDHNCOCHCFNK
{
    internal static class IGNBMHIPGKGPLIBHBLEBKMMFFPDNGOCGGEBM
    {
        internal static System.RuntimeTypeHandle e53w34m968awCm9P85taUZe(int token)
        {
            return typeof(IGNBMHIPGKGPLIBHBLEBKMMFFPDNGOCGGEBM).Module.ResolveType(token).TypeHandle;
        }
    }
}

namespace BraveRex.OldControls
{
    public partial class Dimension
    {
        partial void AENHFKOMDOELCJJKFJCDPBLMPIFDPLMEIOHL(object instance);
    }
}

namespace BraveRex.Mapping
{
    internal partial class TypeMap
    {
        partial void amp(object instance);
    }
}
