/*
 * Adds a single boolean flag, IsKorozja, to the common plate connector geometry and raises a
 * change notification when the flag is set. The constructors, default values, serialization and
 * report parameters all pass straight through to the base class.
 */
using System;
using System.Runtime.CompilerServices;
using BIMCommonUtils;

using EC7.Common;
using System.Runtime.Serialization;
using BraveRex.Common;

#pragma warning disable CS1591
#pragma warning disable CS0219
#pragma warning disable CS0105

namespace EC7.Common.Connectors
{
	[Serializable]
	public class SteelPlateConnectorGeometry : CommonPlateConnectorGeometry
	{

		public bool IsKorozja
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return this.IsKorozja_bool;
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
				this.IsKorozja_bool = value;
				this.NotifyPropertyChanged("IsKorozja");
			}
		}
		[MethodImpl(MethodImplOptions.NoInlining)]
		public SteelPlateConnectorGeometry(string elementIndex) : base(elementIndex)
		{
		}
		/// <summary>
		/// Nothing beyond the base class's data is read here, so IsKorozja keeps its default of
		/// false after this constructor.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public SteelPlateConnectorGeometry(System.Runtime.Serialization.SerializationInfo info, System.Runtime.Serialization.StreamingContext context) : base(info, context)
		{
		
		}
		[MethodImpl(MethodImplOptions.NoInlining)]
		public override void SetDefaultValues()
		{
			base.SetDefaultValues();
		}
		[MethodImpl(MethodImplOptions.NoInlining)]
		public override void GetObjectData(System.Runtime.Serialization.SerializationInfo info, System.Runtime.Serialization.StreamingContext context)
		{
			// Only the base class's data is written, and IsKorozja is not among the values added
			// here.
			base.GetObjectData(info, context);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public override void PrepareReportParameters(BIMCommonUtils.ReportingServices.IParserParameters parser, string paramer)
        {
			// Adds no report parameters of its own, so the flag does not reach the report through
			// this method.
			base.PrepareReportParameters(parser, paramer);
        }

		private bool IsKorozja_bool;
	}
}
