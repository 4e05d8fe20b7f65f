/*
 * Adds two ranges, A32 and A42, to the base connector geometry and carries them through
 * serialization, validation and report output. Both constructors first assign the ranges and then
 * hook their change events. In the report, A42 supplies width and horizontal figures and A32
 * supplies height and vertical figures.
 */
using System;
using System.ComponentModel;
using System.Runtime.Serialization;

using BIMCommonUtils;
using BIMCommonUtils.Converters.Units;
using BIMCommonUtils.ReportingServices;

namespace EC7.Common.Connectors {
	[Serializable]
	public class CommonPlateConnectorGeometry : ConnectorGeometry {
		#region A32 (Range)
		Range _A32;
		public Range A32 { get { return _A32; } set { _A32 = value; NotifyPropertyChanged("A32"); } }
		#endregion
		#region A42 (Range)
		Range _A42;
		public Range A42 { get { return _A42; } set { _A42 = value; NotifyPropertyChanged("A42"); } }
		#endregion
		public CommonPlateConnectorGeometry(string elementIndex) : base(elementIndex) {
			A32 = new Range { RangeName = "A32" };
			A42 = new Range { RangeName = "A42" };
			// This must follow the two assignments above, because SetEventHandlers dereferences
			// both ranges and would throw on null.
			SetEventHandlers();
		}
		public CommonPlateConnectorGeometry(SerializationInfo info, StreamingContext context) : base(info, context) {
			// These keys must match the names written in GetObjectData.
			A32 = (Range)info.GetValue("A32", typeof(Range));
			A42 = (Range)info.GetValue("A42", typeof(Range));
			SetEventHandlers();
		}
		#region GetObjectData
		public override void GetObjectData(SerializationInfo info, StreamingContext context) {
			base.GetObjectData(info, context);
			info.Serialize(context, "A32", A32);
			info.Serialize(context, "A42", A42);
		}
		#endregion
		#region SetEventHandlers
		void SetEventHandlers() {
			// Both ranges share one handler, so a change inside either range reaches it.
			A32.PropertyChanged += new PropertyChangedEventHandler(Ax_PropertyChanged);
			A42.PropertyChanged += new PropertyChangedEventHandler(Ax_PropertyChanged);
		}
		#endregion
		#region PrepareReportParameters
		public override void PrepareReportParameters(IParserParameters parser, string paramer) {
			base.PrepareReportParameters(parser, paramer);
			// For each range, MaxValue gives the plate extent, MinValue the offset and Value the
			// chosen plate size. Each is converted to the element section unit and then to text.
			parser["Common_Plate_Width"] = UnitsHelper.GetDisplay(A42.MaxValue, S.ElementSectionUnit).ToString();
			parser["Common_Plate_Height"] = UnitsHelper.GetDisplay(A32.MaxValue, S.ElementSectionUnit).ToString();
			parser["Common_Plate_offsetVer"] = UnitsHelper.GetDisplay(A32.MinValue, S.ElementSectionUnit).ToString();
			parser["Common_Plate_offsetHor"] = UnitsHelper.GetDisplay(A42.MinValue, S.ElementSectionUnit).ToString();
			parser["Common_Plate_PlateW"] = UnitsHelper.GetDisplay(A42.Value, S.ElementSectionUnit).ToString();
			parser["Common_Plate_PlateH"] = UnitsHelper.GetDisplay(A32.Value, S.ElementSectionUnit).ToString();
		}
		#endregion
		#region IsValid
		public override bool IsValid() {
			// The non-short-circuit & evaluates all three checks even when an earlier one fails.
			return base.IsValid() & A32.IsValid & A42.IsValid;
		}
		#endregion
	}
}
