/*
 * Construction hands the new instance to the partial class's Initialize method.
 */
using System.Runtime.CompilerServices;

internal partial class ILLicenseModule
{
	[MethodImpl(MethodImplOptions.NoInlining)]
	public ILLicenseModule()
	{
		Initialize(this);
	}
}
