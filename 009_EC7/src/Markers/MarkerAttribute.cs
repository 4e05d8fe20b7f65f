/*
 * Defines an attribute that can be applied many times, without inheritance, to assemblies, types,
 * members, parameters and delegates, and that carries three boolean flags read and written through
 * Get/Set method pairs. Each new instance first runs the shared RuntimeGuard setup, then starts
 * with all three flags true and is passed to InitializeInstance.
 */
using System;
using System.Runtime.InteropServices;
using System.Runtime.CompilerServices;

namespace Markers
{
	using Runtime;
	[AttributeUsage(AttributeTargets.Assembly|AttributeTargets.Class|AttributeTargets.Struct|AttributeTargets.Enum|AttributeTargets.Method|AttributeTargets.Property|AttributeTargets.Field|AttributeTargets.Event|AttributeTargets.Interface|AttributeTargets.Parameter|AttributeTargets.Delegate, AllowMultiple=true, Inherited=false)]
	[System.Runtime.InteropServices.ComVisible(true)]
	internal sealed partial class MarkerAttribute : Attribute
	{
		bool firstFlag;
		[MethodImpl (MethodImplOptions.NoInlining)]
		public bool GetFirstFlag()
		{
		    return firstFlag;
		}
		[MethodImpl (MethodImplOptions.NoInlining)]
		public void SetFirstFlag(bool b)
		{
		    firstFlag = b;
		}
		bool secondFlag;
		[MethodImpl (MethodImplOptions.NoInlining)]
		public bool GetSecondFlag()
		{
		    return secondFlag;
		}
		[MethodImpl (MethodImplOptions.NoInlining)]
		public void SetSecondFlag(bool b)
		{
		    secondFlag = b;
		}
		bool thirdFlag;
		[MethodImpl (MethodImplOptions.NoInlining)]
		public bool GetThirdFlag()
		{
		    return thirdFlag;
		}
		[MethodImpl (MethodImplOptions.NoInlining)]
		public void SetThirdFlag(bool b)
		{
		    thirdFlag = b;
		}
		[MethodImpl (MethodImplOptions.NoInlining)]
		public MarkerAttribute ()
		{
		    // AlwaysFalse returns false, so this branch is always taken and
		    // RuntimeGuard.Initialize runs before any flag is set.
		    if (!AlwaysFalse())
		    {
		        EnsureInitialized();
		    }
		    // The flags start true here rather than at the bool default of false, and only the
		    // setters clear them later.
		    firstFlag = true;
		    secondFlag = true;
		    thirdFlag = true;
		    InitializeInstance(this);

		}
		static internal bool AlwaysTrue() { return true; }
		static internal bool AlwaysFalse() { return false; }
		[MethodImpl (MethodImplOptions.NoInlining)]
		static internal void EnsureInitialized()
		{
			RuntimeGuard.Initialize();
		}
	}
}
