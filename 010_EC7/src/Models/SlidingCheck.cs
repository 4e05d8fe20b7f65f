/*
 * Holds the inputs and results of a sliding calculation as plain mutable values, with no logic of
 * its own. The first part pairs each private field with one public property whose getter and
 * setter only read or write that field. The second part is a block of auto-properties with no
 * explicit field. No member reads, derives or checks another, so every value is only what the last
 * caller set. Callers decide the order of writes and reads, and every value reads as zero or false
 * until it is set.
 */
using System.Runtime.CompilerServices;

namespace EC7.Models
{
	/// <summary>
	/// No setter here checks its value, so negative numbers, NaN or infinity are stored and
	/// returned unchanged. Nothing keeps a proportion and its condition flag consistent.
	/// </summary>
	public class SlidingCheck
	{
		/// <summary>
		/// Each private field below is read and written only by its one matching property. Each
		/// starts at 0.0 or false because the constructor assigns nothing.
		/// </summary>
		private double _hxd;

		private double _hyd;

		private double _vGmin;

		private double _sigmaK;

		private double _rdD;

		private double _rdUD;

		/// <summary>
		/// This flag is stored apart from _rdUD. Setting either one leaves the other as it was.
		/// </summary>
		private bool _isRdUD;

		private double _rpyd;

		private double _rpxd;

		private double _rya;

		private double _rxa;

		private double _ra;

		private double _rdadd;

		private double _kp;

		private double _ka;

		private double _rxres;

		private double _ryres;

		/// <summary>
		/// Proportion and condition fields come in pairs (_hxd…, _hyd…, _hd…). The class never
		/// derives a condition from its proportion, so a caller must set both.
		/// </summary>
		private double _hxdProportion;

		private bool _hxdCondition;

		private double _hydProportion;

		private bool _hydCondition;

		private double _hd;

		private double _rpd;

		private double _rres;

		private double _hdProportion;

		private bool _hdCondition;

		public double Hxd
		{
			// NoInlining asks the JIT not to inline this accessor, so each get or set runs as a
			// real method call. Every accessor of the field-backed properties carries the same
			// attribute. The behaviour is still a plain field read or write.
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return this._hxd;
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
				this._hxd = value;
			}
		}

		public double Hyd
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return this._hyd;
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
				this._hyd = value;
			}
		}

		public double VGmin
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return this._vGmin;
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
				this._vGmin = value;
			}
		}

		/// <summary>
		/// Unlike its neighbours, this property name starts with a lowercase letter. C# member
		/// names are case-sensitive, so code and bindings must use sigmaK exactly.
		/// </summary>
		public double sigmaK
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return this._sigmaK;
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
				this._sigmaK = value;
			}
		}

		public double RdD
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return this._rdD;
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
				this._rdD = value;
			}
		}

		public double RdUD
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return this._rdUD;
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
				this._rdUD = value;
			}
		}

		public bool IsRdUD
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return this._isRdUD;
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
				this._isRdUD = value;
			}
		}

		public double Rpyd
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return this._rpyd;
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
				this._rpyd = value;
			}
		}

		public double Rpxd
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return this._rpxd;
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
				this._rpxd = value;
			}
		}

		public double Rya
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return this._rya;
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
				this._rya = value;
			}
		}

		public double Rxa
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return this._rxa;
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
				this._rxa = value;
			}
		}

		public double Ra
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return this._ra;
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
				this._ra = value;
			}
		}

		public double Rdadd
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return this._rdadd;
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
				this._rdadd = value;
			}
		}

		public double Kp
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return this._kp;
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
				this._kp = value;
			}
		}

		public double Ka
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return this._ka;
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
				this._ka = value;
			}
		}

		public double Rxres
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return this._rxres;
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
				this._rxres = value;
			}
		}

		public double Ryres
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return this._ryres;
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
				this._ryres = value;
			}
		}

		public double HxdProportion
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return this._hxdProportion;
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
				this._hxdProportion = value;
			}
		}

		public bool HxdCondition
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return this._hxdCondition;
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
				this._hxdCondition = value;
			}
		}

		public double HydProportion
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return this._hydProportion;
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
				this._hydProportion = value;
			}
		}

		public bool HydCondition
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return this._hydCondition;
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
				this._hydCondition = value;
			}
		}

		public double Hd
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return this._hd;
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
				this._hd = value;
			}
		}

		public double Rpd
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return this._rpd;
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
				this._rpd = value;
			}
		}

		public double Rres
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return this._rres;
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
				this._rres = value;
			}
		}

		public double HdProportion
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return this._hdProportion;
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
				this._hdProportion = value;
			}
		}

		public bool HdCondition
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return this._hdCondition;
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
				this._hdCondition = value;
			}
		}

		/// <summary>
		/// The empty constructor leaves every value at its default. A new instance reads 0.0 for
		/// each number and false for each flag until a caller sets it.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public SlidingCheck()
		{
		}

		// Values the calculation stores here for the checks and the report.
		public double Check { get; set; }
		/// <summary>
		/// These auto-properties have no NoInlining attribute, unlike the field-backed properties
		/// above. They also start at 0.0 or false.
		/// </summary>
		public double EmmdEffect { get; set; }
		public double EmmdResistance { get; set; }
		public double Emmd { get; set; }
		public double EmmdInseconds { get; set; }
		public double FFactorSlidingResistance { get; set; }
		public double Hrdm { get; set; }
		/// <summary>
		/// Hxdm is stored apart from Hxd, so changing one does not affect the other.
		/// </summary>
		public double Hxdm { get; set; }
		/// <summary>
		/// HyTProportion is stored apart from HydProportion and HdProportion.
		/// </summary>
		public double HyTProportion { get; set; }
		public double Msgf { get; set; }
		public double MxOd { get; set; }
		public double Mxaxial { get; set; }
		public double Mysw { get; set; }
		public double OverturningFS { get; set; }
		public double RatioApply { get; set; }
		public double RatioComb { get; set; }
		public double RatioRoundApply { get; set; }
		public double Rds { get; set; }
		public double Rpqd { get; set; }
		public double Ryd { get; set; }
		public double SlidingForBottomCheck { get; set; }
		public double Utilization { get; set; }
		/// <summary>
		/// HyCondition and HydCondition are two different properties. Setting one leaves the other
		/// at its own value, false by default.
		/// </summary>
		public bool HyCondition { get; set; }
	}
}
