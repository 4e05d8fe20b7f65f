/*
 * Keeps a reinforcement setting as a critical-load-combination choice plus a full-note flag. Init
 * selects RFCriticalLoadCombinations, and Clone returns a memberwise copy through CloneObject.
 */
using System.Runtime.CompilerServices;

namespace EC7.Models;

public class ReinforcementModel : ModelBase
{
	private ECriticalLoadCombinationsReinforcment _criticalLoadCombinations;

	private bool _isFullNote;

	[MethodImpl(MethodImplOptions.NoInlining)]
	public ReinforcementModel Clone()
	{
		return (ReinforcementModel)CloneObject(this);
	}

	public ECriticalLoadCombinationsReinforcment CriticalLoadCombinations
	{
		[MethodImpl(MethodImplOptions.NoInlining)]
		get
		{
			return _criticalLoadCombinations;
		}
		[MethodImpl(MethodImplOptions.NoInlining)]
		set
		{
			_criticalLoadCombinations = value;
		}
	}

	/// <summary>
	/// Overwrites any earlier choice. Until Init or the setter runs, the field holds its type's
	/// default value.
	/// </summary>
	[MethodImpl(MethodImplOptions.NoInlining)]
	public void Init()
	{
		CriticalLoadCombinations = ECriticalLoadCombinationsReinforcment.RFCriticalLoadCombinations;
	}

	public bool IsFullNote
	{
		[MethodImpl(MethodImplOptions.NoInlining)]
		get
		{
			return _isFullNote;
		}
		[MethodImpl(MethodImplOptions.NoInlining)]
		set
		{
			_isFullNote = value;
		}
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	internal static object CloneObject(ReinforcementModel source)
	{
		return source.MemberwiseClone();
	}
}
