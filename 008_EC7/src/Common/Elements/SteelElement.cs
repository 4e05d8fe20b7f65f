/*
 * Holds the steel material values of an element (fy, fu, Ym2 and the IsKorozja flag) on top of
 * Element, and raises a property-changed notice on every set. An edit that changes fy or fu
 * relabels the material as user defined, unless _keepMaterialName is true. PrepareReportParameters
 * adds the material name and these four values to the report parser after the base entries.
 */
namespace EC7.Common.Elements {
    using System;
    using System.Runtime.Serialization;
    using BIMCommonUtils;
    using BIMCommonUtils.Converters.Units;
    using BIMCommonUtils.ReportingServices;
    using EC7.Common.Resources;

    [Serializable]
    public class SteelElement : Element {
        double _fy;

        public double fy {
            get { return this._fy; }
            // The old value is kept for the change test, because notification fires on every set
            // while the material is renamed only when ComplexEq reports old and new as different,
            // so re-entering the same fy keeps the current name.
            set {
                double previous = this._fy;
                this._fy = value;
                this.NotifyPropertyChanged("fy");
                if (!this._keepMaterialName && !ValueConversionUtils.ComplexEq(previous, value)) {
                    this.SetUserDefinedMaterial();
                }
            }
        }

        double _fu;

        public double fu {
            get { return this._fu; }
            // Follows the same rename rule as fy.
            set {
                double previous = this._fu;
                this._fu = value;
                this.NotifyPropertyChanged("fu");
                if (!this._keepMaterialName && !ValueConversionUtils.ComplexEq(previous, value)) {
                    this.SetUserDefinedMaterial();
                }
            }
        }

        double _ym2;

        public double Ym2 {
            get { return this._ym2; }
            set {
                this._ym2 = value;
                this.NotifyPropertyChanged("Ym2");
            }
        }

        bool _isKorozja;

        public bool IsKorozja {
            get => _isKorozja;
            set {
                _isKorozja = value;
                NotifyPropertyChanged("IsKorozja");
            }
        }

        /// <summary>
        /// When true, edits to fy and fu leave MaterialName untouched.
        /// </summary>
        bool _keepMaterialName;

        public SteelElement(string ElementIndex)
            : base(ElementIndex) {
        }

        public SteelElement()
            : base() {
        }

        public override void GetObjectData(SerializationInfo info, StreamingContext context) {

        }

        public override void PrepareReportParameters(IParserParameters parser, string paramer) {
            base.PrepareReportParameters(parser, paramer);
            // Each key joins the prefix, the element index and a suffix, so prefix "P" and index
            // "2" give "P2_material"; numbers pass through UnitsHelper.GetDisplay before ToString.
            parser[string.Concat(paramer, this._elementIndex, "_material")] = this.MaterialName;
            parser[string.Concat(paramer, this._elementIndex, "_fu")] = UnitsHelper.GetDisplay(this.fu, S.StressUnit).ToString();
            parser[string.Concat(paramer, this._elementIndex, "_fy")] = UnitsHelper.GetDisplay(this.fy, S.StressUnit).ToString();
            parser[string.Concat(paramer, this._elementIndex, "_Ym2")] = UnitsHelper.GetDisplay(Ym2, S.NoUnit).ToString();
            parser[string.Concat(paramer, this._elementIndex, "_korozja")] = this.IsKorozja.ToString();
        }

        public override void SetDefaultValues() {
        }

        void SetUserDefinedMaterial() {
            this.MaterialName = CommonStrings.UserDefinedMaterial;
        }
    }
}
