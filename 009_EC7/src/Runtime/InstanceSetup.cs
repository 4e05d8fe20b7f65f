using System.Runtime.CompilerServices;

// Per-instance set-up of the per-assembly runtime helpers: they keep no instance state.
namespace Runtime
{
	internal partial class RuntimeGuard
	{
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void InitializeInstance(object b) { }
	}
}

namespace Metadata
{
	internal partial class TokenResolver
	{
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void InitializeInstance(object b) { }
	}
}

namespace Markers
{
	internal sealed partial class MarkerAttribute
	{
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void InitializeInstance(object b) { }
	}
}
