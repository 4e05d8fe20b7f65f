// Stand-in for the obfuscator's runtime hooks that the protected build injected into this
// assembly: the start-up call SLV0fFIsptsZtjvFft17() and the per-instance hooks the constructors
// call. The obfuscator's runtime is not part of the source, so the start-up call does nothing and
// the per-instance hooks are partial methods without a body (the compiler drops their calls).
// The string table itself is the project's own class, linked from 009_EC7 (see the csproj).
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

namespace GeoSoilDatabase.Properties
{
    public partial class Resources
    {
        partial void AENHFKOMDOELCJJKFJCDPBLMPIFDPLMEIOHL(object instance);
    }

    public sealed partial class Settings
    {
        partial void AENHFKOMDOELCJJKFJCDPBLMPIFDPLMEIOHL(object instance);
    }
}

namespace GeoSoilDatabase.DB
{
    public partial class LocationGeoDB
    {
        partial void ok(object instance);
    }
}

namespace GeoSoilDatabase.DB.SpecialFolders
{
    public partial class SpecialFoldersHelper
    {
        partial void oo(object instance);
    }
}
