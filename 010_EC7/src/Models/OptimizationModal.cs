/*
 * Holds the input values of a dimension optimisation as plain properties over private fields, with
 * no validation or computed values: each setter stores what it is given and each getter returns
 * the stored value. Clone makes a memberwise copy through CloneObject, and since every field and
 * auto-property declared here is a value type, the copy's values change independently of the
 * source's. A second group of properties exposes some of the same values under other names by
 * reading and writing the first group, and a third group holds extra values as independent
 * auto-properties.
 */
namespace EC7.Models;

public class OptimizationModal : ModelBase
{
	/// <summary>
	/// Backing fields for the properties below; no getter or setter checks the range, so zero,
	/// negative, NaN or infinite values are kept as given.
	/// </summary>
	private double _l0;

	private double _b0;

	private double _h0;

	private double _l10;

	private double _b10;

	private double _h10;

	private double _h20;

	private double _r0;

	private double _bu0;

	private double _bb0;

	private double _ll0;

	private double _lp0;

	private double _ey0;

	private double _ex10;

	private double _ex20;

	private double _de0;

	private int _step;

	/// <summary>
	/// Also read through IsActive, which has no setter, so only IsOptimization can change this
	/// value.
	/// </summary>
	private bool _isOptimization;

	public double L0
	{
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		get
		{
			return _l0;
		}
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		set
		{
			_l0 = value;
		}
	}

	public double B0
	{
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		get
		{
			return _b0;
		}
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		set
		{
			_b0 = value;
		}
	}

	public double h0
	{
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		get
		{
			return _h0;
		}
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		set
		{
			_h0 = value;
		}
	}

	public double L10
	{
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		get
		{
			return _l10;
		}
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		set
		{
			_l10 = value;
		}
	}

	public double B10
	{
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		get
		{
			return _b10;
		}
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		set
		{
			_b10 = value;
		}
	}

	public double h10
	{
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		get
		{
			return _h10;
		}
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		set
		{
			_h10 = value;
		}
	}

	public double h20
	{
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		get
		{
			return _h20;
		}
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		set
		{
			_h20 = value;
		}
	}

	public double R0
	{
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		get
		{
			return _r0;
		}
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		set
		{
			_r0 = value;
		}
	}

	public double Bu0
	{
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		get
		{
			return _bu0;
		}
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		set
		{
			_bu0 = value;
		}
	}

	public double Bb0
	{
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		get
		{
			return _bb0;
		}
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		set
		{
			_bb0 = value;
		}
	}

	public double Ll0
	{
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		get
		{
			return _ll0;
		}
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		set
		{
			_ll0 = value;
		}
	}

	public double Lp0
	{
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		get
		{
			return _lp0;
		}
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		set
		{
			_lp0 = value;
		}
	}

	public double ey0
	{
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		get
		{
			return _ey0;
		}
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		set
		{
			_ey0 = value;
		}
	}

	public double ex10
	{
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		get
		{
			return _ex10;
		}
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		set
		{
			_ex10 = value;
		}
	}

	public double ex20
	{
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		get
		{
			return _ex20;
		}
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		set
		{
			_ex20 = value;
		}
	}

	public double De0
	{
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		get
		{
			return _de0;
		}
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		set
		{
			_de0 = value;
		}
	}

	/// <summary>
	/// This int step and the double auto-property Step further down differ only in letter case and
	/// are separate stores, so writing one leaves the other unchanged.
	/// </summary>
	public int step
	{
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		get
		{
			return _step;
		}
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		set
		{
			_step = value;
		}
	}

	public bool IsOptimization
	{
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		get
		{
			return _isOptimization;
		}
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		set
		{
			_isOptimization = value;
		}
	}

	/// <summary>
	/// Returns a shallow copy made by CloneObject; changing a number or flag on the copy does not
	/// reach the source.
	/// </summary>
	[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
	public OptimizationModal Clone()
	{
		return (OptimizationModal)CloneObject(this);
	}

	/// <summary>
	/// MemberwiseClone is protected on object, so this static helper inside the class is what lets
	/// Clone, and other code in the same assembly, produce the copy; the result comes back as
	/// object and must be cast.
	/// </summary>
	[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
	internal static object CloneObject(OptimizationModal source)
	{
		return source.MemberwiseClone();
	}

	#region Names other layouts of the program read these values under

	/// <summary>
	/// A, B, H and D0 forward both ways to L0, B0, h0 and De0, so writing A changes L0. XmlIgnore
	/// keeps an XmlSerializer from writing each value a second time under the alias name.
	/// </summary>
	[System.Xml.Serialization.XmlIgnore] public double A { get { return L0; } set { L0 = value; } }
	[System.Xml.Serialization.XmlIgnore] public double B { get { return B0; } set { B0 = value; } }
	/// <summary>
	/// H aliases the lower-case h0; the capital H0 below is an unrelated auto-property, so setting
	/// H leaves H0 unchanged.
	/// </summary>
	[System.Xml.Serialization.XmlIgnore] public double H { get { return h0; } set { h0 = value; } }
	/// <summary>
	/// R, OriginalWidthX, OriginalWidthY and OriginalR are get-only views of R0, L0 and B0. With no
	/// setter, XmlSerializer skips them, and they always return the current value rather than one
	/// saved earlier.
	/// </summary>
	public double R { get { return R0; } }
	[System.Xml.Serialization.XmlIgnore] public double D0 { get { return De0; } set { De0 = value; } }
	public double OriginalWidthX { get { return L0; } }
	public double OriginalWidthY { get { return B0; } }
	public double OriginalR { get { return R0; } }
	public bool IsActive { get { return IsOptimization; } }

	#endregion

	#region Values of other optimisation layouts

	/// <summary>Size of the dimension change of one optimisation step [m].</summary>
	public double Step { get; set; }
	/// <summary>
	/// These auto-properties have no backing field above and no link to any other member; Clone
	/// copies them along with the rest.
	/// </summary>
	public bool ConstantVolume { get; set; }
	public bool ReTry { get; set; }
	public bool IsCalculated { get; set; }
	public double LH { get; set; }
	public double Bi0 { get; set; }
	public double Lu0 { get; set; }
	public double Bl0 { get; set; }
	public double Dc0 { get; set; }
	public double Bs0 { get; set; }
	public double Ls0 { get; set; }
	public double dL { get; set; }
	public double a0 { get; set; }
	/// <summary>
	/// H0 and h0, and l0 and L0, are distinct members because C# names are case-sensitive, so each
	/// pair holds two independent values.
	/// </summary>
	public double H0 { get; set; }
	public double e0 { get; set; }
	public double ĝD { get; set; }
	public double M0 { get; set; }
	public double Mm0 { get; set; }
	public double l0 { get; set; }
	public double Q { get; set; }
	public double P { get; set; }
	public double T { get; set; }

	#endregion
}
