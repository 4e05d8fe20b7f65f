/*
 * Adds the length Lz to a general element, with a change notice, a report entry, a serialized
 * value and defaults of 500 for Lz and 0 for ElementAngle.
 */
namespace EC7.Common.Elements {
    using System;
    using System.Runtime.Serialization;
    using BIMCommonUtils.Converters.Units;
    using BIMCommonUtils.ReportingServices;

    [Serializable]
    public class StraightElementGeneral : ElementGeneral {
        double _lz;

        public double Lz {
            get => _lz;
            set {
                _lz = value;
                NotifyPropertyChanged("Lz");
            }
        }

        public StraightElementGeneral() {}

        public override void PrepareReportParameters(IParserParameters parser, string paramer) {
            base.PrepareReportParameters(parser, paramer);
            // Prefix "P" and index "3" give the key "P3_Lz".
            parser[string.Concat(paramer, this._elementIndex, "_Lz")] = UnitsHelper.GetDisplay(Lz, S.BookmarkLengthUnit).ToString();
        }

        public override void GetObjectData(SerializationInfo info, StreamingContext context) {
            base.GetObjectData(info, context);
            // Saved under "Lz_", not under the property name, so any reader must ask for that
            // exact name.
            info.AddValue("Lz_", Lz);
        }

        public override void SetDefaultValues() {
            // Base defaults run first, so the values set here replace any that the base gives Lz
            // or ElementAngle.
            base.SetDefaultValues();
            Lz = 500;
            ElementAngle = 0;
        }
    }
}
