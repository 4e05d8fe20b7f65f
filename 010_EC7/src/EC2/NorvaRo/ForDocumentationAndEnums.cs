using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;

namespace EC2.NorvaRo
{
	[AttributeUsage(AttributeTargets.Assembly | AttributeTargets.Class | AttributeTargets.Struct | AttributeTargets.Enum | AttributeTargets.Method | AttributeTargets.Property | AttributeTargets.Field | AttributeTargets.Event | AttributeTargets.Interface | AttributeTargets.Parameter | AttributeTargets.Delegate, AllowMultiple = true, Inherited = false)]
	[ComVisible(true)]
	internal sealed class ForDocumentation : Attribute
	{
		private bool publicDocumentation;

		private bool authorDocumentation;

		private bool internalModule;

		public bool PublicDocumentation
		{
			get
			{
				return this.publicDocumentation;
			}
			set
			{
				this.publicDocumentation = value;
			}
		}

		public bool AuthorDocumentation
		{
			get
			{
				return this.authorDocumentation;
			}
			set
			{
				this.authorDocumentation = value;
			}
		}

		public bool InternalModule
		{
			get
			{
				return this.internalModule;
			}
			set
			{
				this.internalModule = value;
			}
		}

		public ForDocumentation()
		{
			this.publicDocumentation = true;
			this.authorDocumentation = true;
			this.internalModule = true;
		}
	}
}

namespace EC7.ImportFromARSA
{
	public enum CaseImportedFromInARSA
	{
		AllCases = 1,
		Selected
	}
}

namespace EC7.Models
{
	/// <summary>Nature and duration of a surface action, as the surface-load sums select them.</summary>
	public enum ENatureActions
	{
		ДЕЙСТВИЕ = 1
	}
	/// <summary>The foundation a column's loads are referred to.</summary>
	public enum ReferenceCaseColumn
	{
		RightFoundation
	}
	/// <summary>The kind of result statement read for a load combination.</summary>
	public enum LCType
	{
		Pl
	}
	/// <summary>The program that made a model.</summary>
	public enum CreationSoftware
	{
		EC7,
		EC7FD
	}
	public enum EActionsType
	{
		ПОСТОЯННАЯ = 1,
		ВРЕМЕННАЯ_ДЛИТЕЛЬНАЯ
	}
	public enum CalculationType
	{
		ULS = 1,
		SLS,
		Reinforcement
	}
	public enum ECastType
	{
		CastInSitu = 1,
		PreCast
	}
	public enum EColumnType
	{
		One = 1,
		Two
	}
	public enum EConnectionType
	{
		Circular = 1,
		Rectangular,
		Strip,
		Masonry
	}
	public enum ECorners
	{
		ToLeftToRightCorners = 1,
		ToBottomToTopCorners,
		Corners,
		RigidFastening
	}
	public enum ECriticalLoadCombinations
	{
		ULSCriticalLoadCombinations = 1,
		ULSCriticalLCforSlidingcheck,
		ULSCriticalLCforOverturningcheck,
		ULSCriticalLCforBearingcheck,
		ULSCriticalLCforUpliftcheck
	}
	public enum ECriticalLoadCombinationsReinforcment
	{
		RFCriticalLoadCombinations = 1,
		RFCriticalLCforBendinginX,
		RFCriticalLCfornegativeBendinginX,
		RFCriticalLCforBendinginY,
		RFCriticalLCforPunchingShear
	}
	public enum ECriticalLoadCombinationsServiceability
	{
		SLSCriticalLoadCombinations = 1,
		SLSCriticalLCforSettlementcheck,
		SLSCriticalLCforDifferentialSettlementcheck
	}
	public enum EDesignApproach
	{
		Undefined = 0,
		DA1 = 1,
		DA2 = 2,
		DA3 = 3
	}
	public enum EDesignCasesLoads
	{
		ToDesignLoads = 1,
		ToCasesLoads
	}
	public enum EForces
	{
		V = 1,
		Hx,
		Hy,
		My,
		Mx
	}
	public enum EFoundationType
	{
		Pad = 1,
		Stepped,
		Trapezoidal,
		PileCap
	}
	public enum ELifeLoadsAct
	{
		NotNecessarilySameTime = 1,
		SameTime,
		Independently,
		UserDefined
	}
	[Flags]
	public enum ELimiteStateNature
	{
		ULS = 0x0,
		SLS = 0x1,
		DeadLoads = 0x2,
		LifeLoads = 0x4,
		SnowLoads = 0x8,
		WindLoads = 0x10
	}
	public enum ESettlementType
	{
		LessYear = 1,
		MoreYear
	}
}

namespace EC7.ServiceRef
{
	[System.CodeDom.Compiler.GeneratedCode("System.ServiceModel", "3.0.0.0")]
	[System.ServiceModel.ServiceContract(Namespace="urn:http://norvaro.example/communication/libs/db/licenseinfo", ConfigurationName="ServiceRef.LicenseInfoPortType")]
	public interface LicenseInfoPortType
	{
		[System.ServiceModel.XmlSerializerFormat(Style=System.ServiceModel.OperationFormatStyle.Rpc, Use=System.ServiceModel.OperationFormatUse.Encoded)]
		[System.ServiceModel.OperationContract(Action="urn:http://norvaro.example/communication/libs/db/licenseinfo#getLicenseVersion", ReplyAction="*")]
		[return: System.ServiceModel.MessageParameter(Name="GetLicenseVersionResult")]
		bool getLicenseVersion(out string LicVer, string login, string password, string order);

		[System.ServiceModel.OperationContract(Action="urn:http://norvaro.example/communication/libs/db/licenseinfo#getFeaturesVersion", ReplyAction="*")]
		[System.ServiceModel.XmlSerializerFormat(Style=System.ServiceModel.OperationFormatStyle.Rpc, Use=System.ServiceModel.OperationFormatUse.Encoded)]
		[return: System.ServiceModel.MessageParameter(Name="GetFeaturesVersionResult")]
		bool getFeaturesVersion(out string FeatureVer, string login, string password, string order);
	}
}

namespace EC7.TmpViewer
{
	public delegate void EventHandler(object sender, EventArgs e);
	public enum ShapeNames
	{
		Profile,
		Plate,
		Dimmension,
		BoltMap,
		Weld,
		WeldMark,
		DimText,
		WeldText,
		SecText,
		DescText,
		GapLine,
		DashLine,
		SecLine,
		DesLine,
		Forces,
		ForcesText,
		Stiffeners,
		ReinDimmensionX,
		ReinDimmensionY,
		ReinTextXcontrol,
		ReinTextYcontrol
	}
}

namespace EC7.Validations
{
	public enum RuleEC7MsgType
	{
		AreaOfLoadOutside,
		TopPartNotBig,
		TopPartOutside,
		ColumnsOverlap
	}
}

namespace EC7.ViewModels
{
	public enum KindOfAnchorage
	{
		InWards,
		Outside,
		WithPlate
	}
	public enum KindOfStirrups
	{
		Classic,
		Double,
		WithLongAnchorage
	}
	public enum SelectionTypes
	{
		PadOne,
		StepPadOne,
		TrapezPadOne,
		PadTwo,
		StepPadTwo,
		TrapezPadTwo,
		CircPadOne,
		Strip,
		StepStrip,
		TrapezStrip,
		PileCapSimple,
		PileCapPermuted,
		PileCap3,
		// The footing kinds of the other version whose geometry rules EC7GeometryRules holds.
		PadFooting,
		CombinedFooting,
		SteppedPadFooting,
		TrapezoidalFooting,
		CircularFooting,
		StripFooting,
		WallFooting,
		RaftFooting,
		StrapFooting,
		PileCap
	}
	public enum SelectionView
	{
		Selection,
		Geometry,
		PilesLocation,
		SoilParameters,
		Loads,
		DisignParameters,
		ReinforcementParameters,
		ULS,
		SLS,
		Reinforcment,
		Settings,
		DrawingParameters
	}
	public enum SuperiorSelection
	{
		PadFoundation,
		StripFoundation,
		PileCap,
		MonoBlock,
		RaftFoundation
	}
}

namespace EC7.ViewerModels
{
	public enum ElementShape
	{
		Circular,
		Rectangular
	}
}

namespace EC7.Views
{
	public enum ViewerTypeEnum
	{
		Straight2Bar,
		Angle2Bar,
		AngleCircled2Bar,
		Angle3Bar,
		Angle4Bar,
		NotSet,
		HorizontalColumn
	}
}
