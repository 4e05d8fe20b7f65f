using System;
using System.Reflection;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using BIMCommonUtils.ReportingServices;
using static OCJMNCOPBLKPCMPFDOHJFJFPLCDKOMNBKDGK.BEEIBCCMONLOHDHGOJDAKHLPFIJHGBBNCIOG;

namespace RuntimeSupport
{
	internal partial class RuntimeStub
	{
		/// <summary>
		/// No method in this class reads or writes this flag.
		/// </summary>
		private static bool isInitialized;

		/// <summary>
		/// The body is empty, but NoInlining keeps each call to it a real call, so callers such as
		/// ModuleHelper.EnsureInitialized and the MarkerAttribute constructor still reach this
		/// method.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void Initialize()
		{
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void Register(string a)
		{
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public RuntimeStub()
		{
			AENHFKOMDOELCJJKFJCDPBLMPIFDPLMEIOHL(this);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		static RuntimeStub()
		{
		}
	}
}

namespace ModuleSupport
{
	internal partial class ModuleHelper
	{
		/// <summary>
		/// Only the static constructor assigns this handle. The runtime runs that constructor
		/// before the first static member is used, so GetTypeHandle and GetFieldHandle always see
		/// the handle already set.
		/// </summary>
		internal static ModuleHandle moduleHandle;

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static RuntimeTypeHandle GetTypeHandle(int token)
		{
			// The token is resolved against this class's own module, so it must name a type in
			// that module's metadata, or the call throws.
			return moduleHandle.GetRuntimeTypeHandleFromMetadataToken(token);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static RuntimeFieldHandle GetFieldHandle(int token)
		{
			return moduleHandle.GetRuntimeFieldHandleFromMetadataToken(token);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public ModuleHelper()
		{
			// Initialization runs before the new instance is passed to the imported helper.
			EnsureInitialized();
			AENHFKOMDOELCJJKFJCDPBLMPIFDPLMEIOHL(this);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		static ModuleHelper()
		{
			ModuleHelper.EnsureInitialized();
			// The chain goes typeof handle, then Type, then its Assembly, then GetModules, and
			// takes element 0 of the result. The Module[] is cast to object[] through array
			// covariance, so no copy is made.
			moduleHandle = ModuleHelper.GetModuleHandle(((object[])ModuleHelper.GetModules(ModuleHelper.GetTypeFromHandle(typeof(ModuleHelper).TypeHandle).Assembly))[0]);
		}

		internal static bool AlwaysTrue()
		{
			return true;
		}

		internal static bool AlwaysFalse()
		{
			return false;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void EnsureInitialized()
		{
			RuntimeSupport.RuntimeStub.Initialize();
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static Type GetTypeFromHandle(RuntimeTypeHandle a)
		{
			return Type.GetTypeFromHandle(a);
		}

		/// <summary>
		/// Taking object means only the cast checks the argument: a non-Assembly throws
		/// InvalidCastException, and null passes the cast but fails on the GetModules call.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object GetModules(object a)
		{
			return ((Assembly)a).GetModules();
		}

		/// <summary>
		/// As with GetModules, a non-Module argument fails the cast and null fails when
		/// ModuleHandle is read.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static ModuleHandle GetModuleHandle(object a)
		{
			return ((Module)a).ModuleHandle;
		}
	}
}

namespace AttributeSupport
{
	[ComVisible(true)]
	[AttributeUsage(AttributeTargets.Assembly | AttributeTargets.Class | AttributeTargets.Struct | AttributeTargets.Enum | AttributeTargets.Method | AttributeTargets.Property | AttributeTargets.Field | AttributeTargets.Event | AttributeTargets.Interface | AttributeTargets.Parameter | AttributeTargets.Delegate, AllowMultiple = true, Inherited = false)]
	internal sealed partial class MarkerAttribute : Attribute
	{
		/// <summary>
		/// All three flags default to false as fields, but the constructor sets each to true. Only
		/// a setter call can make one false again.
		/// </summary>
		private bool firstOption;

		private bool secondOption;

		private bool thirdOption;

		/// <summary>
		/// Each flag is exposed through a Get/Set method pair marked SpecialName instead of a C#
		/// property.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		[SpecialName]
		public bool GetFirstOption()
		{
			return this.firstOption;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		[SpecialName]
		public void SetFirstOption(bool a)
		{
			this.firstOption = a;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		[SpecialName]
		public bool GetSecondOption()
		{
			return this.secondOption;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		[SpecialName]
		public void SetSecondOption(bool a)
		{
			this.secondOption = a;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		[SpecialName]
		public bool GetThirdOption()
		{
			return this.thirdOption;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		[SpecialName]
		public void SetThirdOption(bool a)
		{
			this.thirdOption = a;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public MarkerAttribute()
		{
			// AlwaysTrue returns a constant, so this branch is always taken, and every new
			// MarkerAttribute starts with all three flags true.
			if (AlwaysTrue())
			{
				RuntimeSupport.RuntimeStub.Initialize();
				this.firstOption = true;
				this.secondOption = true;
				this.thirdOption = true;
			}
			AENHFKOMDOELCJJKFJCDPBLMPIFDPLMEIOHL(this);
		}

		internal static bool AlwaysTrue()
		{
			return true;
		}

		internal static bool AlwaysFalse()
		{
			return false;
		}
	}
}

namespace EC7.Common.Connectors
{
	public interface IVerifyAble
	{
		bool IsValid();
	}
}

namespace EC7.Common.Results
{
	public interface IWspolczynnikWytezenia
	{
		double GetWspolczynnikWytezenia();
	}
}
namespace EC7.Enums
{
	public enum BoltPadsEnum
	{
		A,
		B,
		C
	}

	/// <summary>
	/// The numbers differ from BoltPadsEnum: here B is 0 and C is 1, while there B is 1 and C is 2.
	/// A numeric cast between the two enums therefore shifts the letter, for example BoltPadsEnum.B
	/// (1) becomes BoltPadsEnumShort.C.
	/// </summary>
	public enum BoltPadsEnumShort
	{
		B,
		C
	}

	public enum ConnectionGroup
	{
		Nailed,
		Bolted,
		Screwed,
		Pinned
	}

	public enum ConnectionResultEnum
	{
		/// <summary>
		/// The three base members are 0, 1 and 2, and every alias below takes one of those values.
		/// So Pass == VERIFIED is true, and Enum.ToString on such a value may return any name that
		/// shares it.
		/// </summary>
		VERIFIED,
		NOT_VERIFIED,
		NA,
		// The names the checks set and read for the same three states.
		Ok = VERIFIED,
		Pass = VERIFIED,
		PASS = VERIFIED,
		Correct = VERIFIED,
		Success = VERIFIED,
		connectionStateSafe = VERIFIED,
		Fail = NOT_VERIFIED,
		NotPass = NOT_VERIFIED,
		NOTPASS = NOT_VERIFIED,
		NOT_SAFE = NOT_VERIFIED,
		Incorrect = NOT_VERIFIED,
		Error = NOT_VERIFIED,
		connectionStateLocalOverload = NOT_VERIFIED,
		NotApplicable = NA
	}

	public enum ConnectionShapeEnum
	{
		ZAKL_UKOSNE,
		ZAKL_PROSTE
	}

	public enum ConnectionTypeEnum
	{
		TimberTimber,
		DeckTimber,
		SteelTimber
	}

	public enum ConnectorWorkTypeEnum
	{
		DWUCIETE,
		JEDNOCIETE
	}

	public enum ElementTypeEnum
	{
		CIAGLY,
		NIECIAGLY
	}

	public enum LoadClassEnum
	{
		STALE,
		DLUGOTRWALE,
		SREDNIOTRWALE,
		KROTKOTRWALE,
		CHWILOWE
	}

	public enum MaterialEnum
	{
		/// <summary>
		/// Numbering starts at 1, so STAL to INNE are 1 to 5, and default(MaterialEnum), which is
		/// 0, matches no named member.
		/// </summary>
		STAL = 1,
		BETON,
		ALUMINIUM,
		DREWNO,
		INNE
	}

	public enum PileSetTypeEnum
	{
		PROSTOKATNY,
		PRZESTAWIONY,
		INNY
	}

	public enum SelectionTypes
	{
		Settings,
		DataBase,
		ConnectionCustomControl,
		ConnectionTypes,
		Connectors,
		Forces,
		Elements,
		Verification,
		Memo
	}

	public enum TimberMaterialEnum
	{
		LVL,
		plywood,
		OSB,
		particleboard,
		MBH,
		HB,
		MDF,
		Wood
	}

	public enum TimberPlateShapeEnum
	{
		ROUND,
		SQUARE
	}

	public enum TimberPlatesTypesEnum
	{
		EN_14374,
		EN_14279,
		EN_636,
		P1,
		P2,
		P3,
		EN_300,
		OSB_2,
		OSB_3,
		OSB_4,
		EN_312,
		P4,
		P5,
		P6,
		P7,
		EN_622_2,
		HB_LA,
		HB_HLA_1,
		HB_HLA_2,
		EN_622_3,
		MBH_LA_1,
		MBH_LA_2,
		MBH_HLS_1,
		MBH_HLS_2,
		EN_622_5,
		MDF_LA,
		MDF_HLS,
		MDF_HL
	}

	public enum WoodMaterialThermEnum
	{
		C,
		G,
		D,
		S,
		Q,
		T
	}
}
namespace EC7.Media
{
	public enum SectionSide
	{
		Right,
		Left
	}

	public enum TrapezoidSide
	{
		Bottom,
		Top,
		Left,
		Right
	}
}
namespace ReportSupport
{
	internal interface IReportParametersPreparer
	{
		void PrepareReportParameters(IParserParameters parameters, string argument);
	}
}
