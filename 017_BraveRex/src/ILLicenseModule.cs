/*
 * The constructor first calls static EnsureRuntime, then passes the new instance to
 * AENHFKOMDOELCJJKFJCDPBLMPIFDPLMEIOHL; NoInlining keeps each method a separate call.
 */
using System.Runtime.CompilerServices;

internal partial class ILLicenseModule
{
	[MethodImpl(MethodImplOptions.NoInlining)]
	public ILLicenseModule()
	{
		EnsureRuntime();
		AENHFKOMDOELCJJKFJCDPBLMPIFDPLMEIOHL(this);
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	internal static void EnsureRuntime()
	{
		PDPHLLHNKJMIDMCAEKLBNDDOBDBNNAPHNCKH.OOLGACIPNHKMMHEGJDGFLKCBAHHMBKHANPGO.SLV0fFIsptsZtjvFft17();
	}
}
