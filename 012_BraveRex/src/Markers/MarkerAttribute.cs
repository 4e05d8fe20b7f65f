/*
 * Defines an internal attribute that can be applied many times to almost any code element and
 * carries three independent Boolean flags, each read and written through its own get and set
 * method pair instead of properties.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace Markers
{
/// <summary>
/// AllowMultiple lets one element carry several instances; Inherited = false keeps the attribute
/// from being reported on derived classes or overriding members.
/// </summary>
[AttributeUsage(AttributeTargets.Class | AttributeTargets.Assembly | AttributeTargets.Struct | AttributeTargets.Enum | AttributeTargets.Method | AttributeTargets.Property | AttributeTargets.Field | AttributeTargets.Event | AttributeTargets.Interface | AttributeTargets.Parameter | AttributeTargets.Delegate, AllowMultiple = true, Inherited = false)]
[ComVisible(true)]
internal sealed class MarkerAttribute : Attribute
{
    Boolean firstFlag;
	Boolean secondFlag;
	Boolean thirdFlag;

	/// <summary>
	/// NoInlining keeps every accessor a separate call at run time; each getter simply returns its
	/// backing flag, which is false until its setter runs.
	/// </summary>
	[MethodImpl(MethodImplOptions.NoInlining)]
	[SpecialName]
	public Boolean GetFirstFlag()
	{
		return firstFlag;
	}
	[MethodImpl(MethodImplOptions.NoInlining)]
	[SpecialName]
	public void SetFirstFlag(Boolean b)
	{
		firstFlag = b;
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	[SpecialName]
	public Boolean GetSecondFlag()
	{
		return secondFlag;
	}
	[MethodImpl(MethodImplOptions.NoInlining)]
	[SpecialName]
	public void SetSecondFlag(Boolean b)
	{
		secondFlag = b;
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	[SpecialName]
	public Boolean GetThirdFlag()
	{
		return thirdFlag;
	}
	[MethodImpl(MethodImplOptions.NoInlining)]
	[SpecialName]
	public void SetThirdFlag(Boolean b)
	{
		thirdFlag = b;
	}

	/// <summary>
	/// Returns true from a comparison of constants; AlwaysFalse below returns false the same way.
	/// </summary>
	internal static Boolean AlwaysTrue()
	{
		return 3 > 0;
	}

	internal static Boolean AlwaysFalse()
	{
		return 1 < 0;
	}
}
}
