#pragma warning disable CS1591
#pragma warning disable 1591

namespace EC7.Common.Forces
{
	using System;
	using System.Runtime.CompilerServices;

	/// <summary>
	/// Internal, so only code in the same assembly can reach an InternalForces instance through
	/// this view.
	/// </summary>
	internal interface IInternalForces
	{
		/// <summary>
		/// InternalForces raises this with the current KlasaUzytkowaniaKonstrukcji and
		/// KlasaTrwaniaObciazenia each time either class or UserDefinedKmod is assigned.
		/// </summary>
		event InternalForces.KmodElementChanged OnKmodElementChanged;

		[ObsoleteAttribute]
		ForcesPairCollection NVForces
		{
			// NoInlining on every accessor stops the JIT from inlining calls made through these
			// members.
			[MethodImpl(MethodImplOptions.NoInlining)]
			get;
			[MethodImpl(MethodImplOptions.NoInlining)]
			set;
		}

		double NForce
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get;
			[MethodImpl(MethodImplOptions.NoInlining)]
			set;
		}

		[ObsoleteAttribute]
		double VzForce
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get;
			[MethodImpl(MethodImplOptions.NoInlining)]
			set;
		}

		double Mxad
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get;
			[MethodImpl(MethodImplOptions.NoInlining)]
			set;
		}

		double MxForce
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get;
			[MethodImpl(MethodImplOptions.NoInlining)]
			set;
		}

		int KlasaUzytkowaniaKonstrukcji
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get;
			[MethodImpl(MethodImplOptions.NoInlining)]
			set;
		}

		EC7.Enums.LoadClassEnum KlasaTrwaniaObciazenia
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get;
			[MethodImpl(MethodImplOptions.NoInlining)]
			set;
		}

		double KmodFactor1
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get;
			[MethodImpl(MethodImplOptions.NoInlining)]
			set;
		}

		double KmodFactor2
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get;
			[MethodImpl(MethodImplOptions.NoInlining)]
			set;
		}

		double KmodFactor
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get;
			[MethodImpl(MethodImplOptions.NoInlining)]
			set;
		}

		bool UserDefinedKmod
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get;
			[MethodImpl(MethodImplOptions.NoInlining)]
			set;
		}

		/// <summary>
		/// Declared with a setter, but InternalForces builds this list from its filtered kmod rows
		/// and discards any value assigned.
		/// </summary>
		System.Collections.Generic.IEnumerable<EC7.Enums.LoadClassEnum> AvailableKlasaTrwaniaObciazenia
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get;
			[MethodImpl(MethodImplOptions.NoInlining)]
			set;
		}

		/// <summary>
		/// Get-only here, and reading it in InternalForces can change KlasaUzytkowaniaKonstrukcji.
		/// </summary>
		System.Collections.Generic.IEnumerable<int> AvailableKlasaUzytkowaniaKonstrukcji
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		void SetDefaultValues();
	}
}

#pragma warning restore CS1591
#pragma warning restore 1591
