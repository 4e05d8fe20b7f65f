/*
 * Holds the figures of a block shear check and judges them. Each input setter stores its value
 * through ValidateValue. wBlockShear is derived on read as |N / FbsRd|, so changing N or FbsRd
 * re-runs VerifyResult and announces that wBlockShear changed. PrepareReportParameters writes the
 * values, converted to display units, into a report parser under keys built from a name, the index
 * and a suffix.
 */
using System;

namespace EC7.Common.Results
{
    public class BlockShearCapacityResult : AbstractCapacityResult
    {
        private double _lNetT;
        private double _lNetV;
        private double _aNetT;
        private double _aNetV;
        private double _tef;
        private double _fbsRk;
        private double _fbsRd;
        private double _N;

        public double LnetT
        {
            get
            {
                return _lNetT;
            }
            set
            {
                _lNetT = ValidateValue(value);
            }
        }

        public double LnetV
        {
            get
            {
                return _lNetV;
            }
            set
            {
                _lNetV = ValidateValue(value);
            }
        }


        public double AnetT
        {
            get
            {
                return _aNetT;
            }
            set
            {
                _aNetT = ValidateValue(value);
            }
        }


        public double AnetV
        {
            get
            {
                return _aNetV;
            }
            set
            {
                _aNetV = ValidateValue(value);
            }
        }


        public double tef
        {
            get
            {
                return _tef;
            }
            set
            {
                _tef = ValidateValue(value);
            }
        }


        public double FbsRk
        {
            get
            {
                return _fbsRk;
            }
            set
            {
                _fbsRk = ValidateValue(value);
            }
        }


        /// <summary>
        /// Computed on every read, not stored; for example, N = -120 and FbsRd = 150 gives |-0.8| =
        /// 0.8. With FbsRd at zero the double division gives infinity, or NaN when N is also zero,
        /// before ValidateValue sees it.
        /// </summary>
        public double wBlockShear
        {
            get
            {
                return ValidateValue(Math.Abs(N / FbsRd));
            }
        }


        public double FbsRd
        {
            get
            {
                return _fbsRd;
            }
            set
            {
                // Validation comes first so that VerifyResult and the ratio read the stored value.
                // The notification is raised because wBlockShear depends on this value but has no
                // setter of its own.
                _fbsRd = ValidateValue(value);
                VerifyResult();
                NotifyPropertyChanged("wBlockShear");
            }
        }

        public double N
        {
            get { return _N; }
            set
            {
                // Same order as the FbsRd setter: store the value, re-judge Result, then notify
                // listeners of the derived ratio.
                _N = ValidateValue(value);
                VerifyResult();
                NotifyPropertyChanged("wBlockShear");
            }
        }

        public BlockShearCapacityResult(string index) : base(index)
        {
            // Sets Result from the fields' default zeros, so it reflects them before any property
            // is assigned.
            VerifyResult();
        }

        public override void PrepareReportParameters(BIMCommonUtils.ReportingServices.IParserParameters parser, string paramer)
        {
            // The design resistance goes under the key prefix "NET", not its property name. Every
            // key ends with _index and paramer, so results with different indexes write distinct
            // keys.
            parser["NET" + _index + paramer] = BIMCommonUtils.Converters.Units.UnitsHelper.GetDisplay(FbsRd, S.ForceUnit).ToString();

            parser["LnetT" + _index + paramer] = BIMCommonUtils.Converters.Units.UnitsHelper.GetDisplay(LnetT, S.ElementSectionUnit).ToString();
            parser["LnetV" + _index + paramer] = BIMCommonUtils.Converters.Units.UnitsHelper.GetDisplay(LnetV, S.ElementSectionUnit).ToString();
            parser["AnetT" + _index + paramer] = BIMCommonUtils.Converters.Units.UnitsHelper.GetDisplay(AnetT, S.ElementSectionAreaUnit).ToString();
            parser["AnetV" + _index + paramer] = BIMCommonUtils.Converters.Units.UnitsHelper.GetDisplay(AnetV, S.ElementSectionAreaUnit).ToString();
            parser["tef" + _index + paramer] = BIMCommonUtils.Converters.Units.UnitsHelper.GetDisplay(tef, S.ElementSectionUnit).ToString();

            parser["FbsRk" + _index + paramer] = BIMCommonUtils.Converters.Units.UnitsHelper.GetDisplay(FbsRk, S.ForceUnit).ToString();

            // The ratio is read at this point, so it reflects the N and FbsRd current at report
            // time.
            parser["WBlock" + _index + paramer] = BIMCommonUtils.Converters.Units.UnitsHelper.GetDisplay(wBlockShear, S.NoUnit).ToString();
        }


        public override double GetWspolczynnikWytezenia()
        {
            // Returns the same derived ratio that fills the report's WBlock entry.
            return wBlockShear;
        }


        protected override void VerifyResult()
        {
            // The connection is Ok only while ComplexLt(|N|, FbsRd) holds; the absolute N is compared
            // here, matching the absolute value used in the ratio.
            Result = BIMCommonUtils.ValueConversionUtils.ComplexLt(Math.Abs(N), FbsRd) ? EC7.Enums.ConnectionResultEnum.Ok : EC7.Enums.ConnectionResultEnum.NOT_SAFE;
        }
    }
}
