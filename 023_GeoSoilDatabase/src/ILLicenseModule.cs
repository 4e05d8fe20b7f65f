/*
 * Declares an ILLicenseModule constructor that makes two calls in order, passing the new instance
 * to the second.
 */
using System.Runtime.CompilerServices;

internal partial class ILLicenseModule
{
    [MethodImpl(MethodImplOptions.NoInlining)]
    public ILLicenseModule()
    {
        PDPHLLHNKJMIDMCAEKLBNDDOBDBNNAPHNCKH.OOLGACIPNHKMMHEGJDGFLKCBAHHMBKHANPGO.SLV0fFIsptsZtjvFft17();
        AENHFKOMDOELCJJKFJCDPBLMPIFDPLMEIOHL((object)this);
    }
}
