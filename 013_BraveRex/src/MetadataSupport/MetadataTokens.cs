using System;
using System.Reflection;
using System.Runtime.CompilerServices;

namespace MetadataSupport
{
	internal partial class MetadataTokens
	{
		/// <summary>
		/// The token must belong to CurrentModule, which the static constructor sets before any
		/// call.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static RuntimeTypeHandle GetTypeHandle(int token)
		{
			return MetadataTokens.CurrentModule.GetRuntimeTypeHandleFromMetadataToken(token);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static RuntimeFieldHandle GetFieldHandle(int token)
		{
			return MetadataTokens.CurrentModule.GetRuntimeFieldHandleFromMetadataToken(token);
		}

		/// <summary>
		/// Runs Initialize before passing this to AENHFKOMDOELCJJKFJCDPBLMPIFDPLMEIOHL.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public MetadataTokens()
		{
			MetadataTokens.Initialize();
			AENHFKOMDOELCJJKFJCDPBLMPIFDPLMEIOHL(this);
		}

		/// <summary>
		/// Runs Bootstrap.Run before CurrentModule is set, so that step always comes first.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		static MetadataTokens()
		{
			RuntimeSupport.Bootstrap.Run();
			// Caches the handle of the first module of this class's own assembly; token lookups
			// resolve against it.
			MetadataTokens.CurrentModule = MetadataTokens.GetModuleHandle(((object[])MetadataTokens.GetModules(MetadataTokens.TypeFromHandle(typeof(MetadataTokens).TypeHandle).Assembly))[0]);
		}

		/// <summary>
		/// Constant result; callers get a fixed branch value.
		/// </summary>
		internal static bool AlwaysTrue()
		{
			return true;
		}

		internal static bool AlwaysFalse()
		{
			return false;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void Initialize()
		{
			RuntimeSupport.Bootstrap.Run();
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static Type TypeFromHandle(RuntimeTypeHandle handle)
		{
			return Type.GetTypeFromHandle(handle);
		}

		/// <summary>
		/// Takes object and casts; a non-Assembly argument throws InvalidCastException.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object GetModules(object assembly)
		{
			return ((Assembly)assembly).GetModules();
		}

		/// <summary>
		/// A non-Module argument throws InvalidCastException.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static ModuleHandle GetModuleHandle(object module)
		{
			return ((Module)module).ModuleHandle;
		}

		internal static ModuleHandle CurrentModule;
	}
}
