/*
 * Turns integer metadata tokens into runtime type and field handles within the module that
 * declares TokenResolver. The static constructor runs once before any static member is used, so
 * moduleHandle is filled in before GetTypeHandle or GetFieldHandle read it.
 */
using System;
using System.Runtime.CompilerServices;
using System.Reflection;

namespace Metadata
{
	using Runtime;
	internal partial class TokenResolver
	{
		static internal global::System.ModuleHandle moduleHandle;
		[MethodImpl (MethodImplOptions.NoInlining)]
		static internal global::System.RuntimeTypeHandle GetTypeHandle(int token)
		{
		    return moduleHandle.GetRuntimeTypeHandleFromMetadataToken(token);
		}
		[MethodImpl (MethodImplOptions.NoInlining)]
		static internal global::System.RuntimeFieldHandle GetFieldHandle(int token)
		{
		    return moduleHandle.GetRuntimeFieldHandleFromMetadataToken(token);
		}
		[MethodImpl (MethodImplOptions.NoInlining)]
		public TokenResolver ()
		{
			RuntimeGuard.Initialize();
			InitializeInstance(this);


		}
		[MethodImpl (MethodImplOptions.NoInlining)]
		static TokenResolver ()
		{
			EnsureInitialized();
			// Goes from TokenResolver's own type handle to its Assembly, takes element 0 of
			// GetModules, and caches that module's handle for every later token lookup.
			moduleHandle = ((Module[])GetModules(GetTypeFromHandle(typeof(TokenResolver).TypeHandle).Assembly))[0].ModuleHandle;

		}
		static internal bool AlwaysTrue() { return true; }
		static internal bool AlwaysFalse() { return false; }
		[MethodImpl (MethodImplOptions.NoInlining)]
		static internal void EnsureInitialized()
		{
			RuntimeGuard.Initialize();
		}
		[MethodImpl (MethodImplOptions.NoInlining)]
		static internal global::System.Type GetTypeFromHandle(RuntimeTypeHandle b)
		{
		    return global::System.Type.GetTypeFromHandle(b);
		}
		[MethodImpl (MethodImplOptions.NoInlining)]
		static internal object GetModules(object b)
		{
		    return ((Assembly)b).GetModules();
		}
	}
}
