/*
 * Adds the Ym0 factor to a straight element, with a report entry, a serialized value and a default
 * of 1 set after the base defaults.
 */
namespace EC7.Common.Elements {
    using System;
    using System.Runtime.Serialization;
    using BIMCommonUtils.Converters.Units;
    using BIMCommonUtils.ReportingServices;

    [Serializable]
    public class SteelStraightElementGeneral : StraightElementGeneral {
        double _ym0;

        public double Ym0 {
            get => _ym0;
            set {
                _ym0 = value;
                NotifyPropertyChanged("Ym0");
            }
        }

        public SteelStraightElementGeneral() { }

        public override void PrepareReportParameters(IParserParameters parser, string paramer) {
            base.PrepareReportParameters(parser, paramer);
            // This key has no element index, so prefix "P" gives "PYm0" whatever the element index
            // is.
            parser[paramer + "Ym0"] = UnitsHelper.GetDisplay(Ym0, S.NoUnit).ToString();
        }

        public override void GetObjectData(SerializationInfo info, StreamingContext context) {
            base.GetObjectData(info, context);
            // Stored under the property name "Ym0".
            info.AddValue(nameof(Ym0), Ym0);
        }

        public override void SetDefaultValues() {
            base.SetDefaultValues();
            Ym0 = 1;
        }
    }
}
