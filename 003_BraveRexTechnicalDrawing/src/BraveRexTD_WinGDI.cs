/*
 * Declares the contracts a technical-drawing editor uses for its objects, plus a small set of
 * runtime helpers. ITrackable exposes typed properties by index to an ITracker it is bound to, and
 * the coordinate interfaces report positions, scales and bounding boxes. IToolable reports which
 * move, resize and editing operations an object permits and carries out resizes.
 * MetadataHandleResolver captures the handle of its own assembly's first module once, in its
 * static constructor, and then turns metadata tokens into type and field handles against it.
 */
using System;
using System.Drawing;
using System.Reflection;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using BraveRex.TechnicalDrawing;
using BraveRex.TechnicalDrawing.Object_properties;
using RuntimeSupport;

namespace BraveRex.TechnicalDrawing
{
	/// <summary>
	/// A caller learns the number of properties from GetPropertiesCount, then reads each one's
	/// EPropT kind and CProp value by index, so it can choose how to present the value before
	/// writing it back.
	/// </summary>
	public interface ITrackable
	{
		void Bind(ITracker o);
		int GetPropertiesCount();
		EPropT GetPropertyT(int Ix);
		CProp GetProperty(int Ix);
		/// <summary>
		/// Writes an edited value back; Ix and the property's type are those of GetProperty.
		/// </summary>
		void SetProperty(int Ix, CProp o);
	}

	/// <summary>
	/// The tracker side of the pairing made by ITrackable.Bind; Unbind lets the tracker detach from
	/// that pairing.
	/// </summary>
	public interface ITracker
	{
		void Actualize();

		void Unbind();
	}
}

namespace BraveRex.TechnicalDrawing.Object_properties
{
	public enum EObjectT
	{
		EOT_Page,
		EOT_View,
		EOT_Element
	}

	/// <summary>
	/// Chooses which group of objects GetUsedBoundingBox measures, together with an EObjectT kind.
	/// </summary>
	public enum EObjectsRangeT
	{
		EORT_Unknown,
		EORT_Geometry,
		EORT_Sections,
		EORT_Annotations,
		EORT_Dimmensions
	}

	/// <summary>
	/// The kind reported by ITrackable.GetPropertyT for an index; the MinMax variants are separate
	/// kinds from plain Int and Float.
	/// </summary>
	public enum EPropT
	{
		EPropT_Unknown,
		EPropT_String,
		EPropT_Bool,
		EPropT_Int,
		EPropT_IntMinMax,
		EPropT_Float,
		EPropT_FloatMinMax,
		EPropT_Colour,
		EPropT_LineT,
		EPropT_Image,
		EPropT_Object
	}

	/// <summary>
	/// Passed to IToolable.HasReqSelToResize to ask about one resize handle at a time.
	/// </summary>
	public enum EResizeT
	{
		ERT_VR,
		ERT_VL,
		ERT_HT,
		ERT_HB,
		ERT_DTL,
		ERT_DTR,
		ERT_DBR,
		ERT_DBL
	}

	public interface ICoordsReferable
	{
		PointF GetAbsolutePhysicalCoordinates();

		PointF GetAbsoluteScreenCoordinates();

		float GetActualScreenScale();

		float GetRealConversionFactor();

		RectangleF GetTotalBoundingBox();

		RectangleF GetUsedBoundingBox(EObjectT eOT, EObjectsRangeT eORT);

		RectangleF GetUsableBoundingBox();
	}

	/// <summary>
	/// Extends the coordinate contract with a physical scale, next to the screen scale inherited
	/// from ICoordsReferable.
	/// </summary>
	public interface IPhysicalScalable : ICoordsReferable
	{
		float GetActualPhysicalScale();
	}

	public interface IToolable
	{
		bool AllowSimpleResize();

		bool AllowEdgesResize();

		bool AllowCornersResize();

		bool AllowMove();

		bool AllowNodesMove();

		bool AllowInternalEditing();

		bool HasReqSelToMove();

		bool HasReqSelToMoveNode();

		bool HasReqSelToEditInternals();

		/// <summary>
		/// Unlike the other requirement checks, this one depends on which EResizeT handle is used.
		/// </summary>
		bool HasReqSelToResize(EResizeT eRT);

		void ResizeH(float ft, int iDir);

		void ResizeV(float ft, int iDir);

		/// <summary>
		/// Takes both axes in one call, each with its own amount and its own iDir, instead of
		/// separate ResizeH and ResizeV calls.
		/// </summary>
		void ResizeD(float ftH, float ftV, int iDirH, int iDirV);
	}
}

namespace SectionContracts
{
	internal interface ISectionReceiver
	{
		void AddSection(CSection section);
	}
}

namespace RuntimeSupport
{
	internal partial class RuntimeBootstrap
	{
		private static bool initialized;

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void Initialize()
		{
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void ReportMessage(string value)
		{
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public RuntimeBootstrap()
		{
			InitializeInstance(this);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		static RuntimeBootstrap()
		{
		}
	}
}

namespace MetadataHandles
{
	internal partial class MetadataHandleResolver
	{
		internal static bool AlwaysTrue()
		{
			return true;
		}

		internal static bool AlwaysFalse()
		{
			return false;
		}

		internal static ModuleHandle CurrentModule;

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static RuntimeTypeHandle GetTypeHandle(int token)
		{
			// CurrentModule is set by the static constructor, which C# runs before this static
			// method first executes, so the token is always resolved against that module.
			return CurrentModule.GetRuntimeTypeHandleFromMetadataToken(token);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static RuntimeFieldHandle GetFieldHandle(int token)
		{
			return CurrentModule.GetRuntimeFieldHandleFromMetadataToken(token);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public MetadataHandleResolver()
		{
			Initialize();
			InitializeInstance(this);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		static MetadataHandleResolver()
		{
			Initialize();
			// GetModules returns a Module array; the cast to object[] works through array
			// covariance, and element 0 is the first module listed for the assembly that declares
			// this class.
			CurrentModule = GetModuleHandle(((object[])GetModules(GetTypeFromHandle(typeof(MetadataHandleResolver).TypeHandle).Assembly))[0]);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void Initialize()
		{
			RuntimeBootstrap.Initialize();
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static Type GetTypeFromHandle(RuntimeTypeHandle handle)
		{
			return Type.GetTypeFromHandle(handle);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object GetModules(object assembly)
		{
			// The argument is typed object, so passing anything other than an Assembly fails the
			// cast with InvalidCastException.
			return ((Assembly)assembly).GetModules();
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static ModuleHandle GetModuleHandle(object module)
		{
			return ((Module)module).ModuleHandle;
		}
	}
}

namespace InternalAttributes
{
	/// <summary>
	/// Because AllowMultiple is true, one target can carry several instances, each with its own
	/// flags; Inherited is false, so derived classes do not pick it up.
	/// </summary>
	[AttributeUsage(AttributeTargets.Assembly | AttributeTargets.Class | AttributeTargets.Struct | AttributeTargets.Enum | AttributeTargets.Method | AttributeTargets.Property | AttributeTargets.Field | AttributeTargets.Event | AttributeTargets.Interface | AttributeTargets.Parameter | AttributeTargets.Delegate, AllowMultiple = true, Inherited = false)]
	[ComVisible(true)]
	internal sealed class ProcessingOptionsAttribute : Attribute
	{
		/// <summary>
		/// The three flags are exposed as separate get and set method pairs, each reading or
		/// writing one private field.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		[SpecialName]
		public bool GetFirstFlag()
		{
			return firstFlag;
		}

		[SpecialName]
		[MethodImpl(MethodImplOptions.NoInlining)]
		public void SetFirstFlag(bool value)
		{
			firstFlag = value;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		[SpecialName]
		public bool GetSecondFlag()
		{
			return secondFlag;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		[SpecialName]
		public void SetSecondFlag(bool value)
		{
			secondFlag = value;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		[SpecialName]
		public bool GetThirdFlag()
		{
			return thirdFlag;
		}

		[SpecialName]
		[MethodImpl(MethodImplOptions.NoInlining)]
		public void SetThirdFlag(bool value)
		{
			thirdFlag = value;
		}

		/// <summary>
		/// Each flag starts false until its setter is called.
		/// </summary>
		private bool firstFlag;

		private bool secondFlag;

		private bool thirdFlag;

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
			// Forwards to RuntimeBootstrap.Initialize, whose body is empty, so calling it has no
			// effect.
			RuntimeBootstrap.Initialize();
		}
	}
}
