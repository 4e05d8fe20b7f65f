/*
 * Holds the bending check figures for one indexed element: plastic and elastic section moduli,
 * section class, acting moment Mx and resistance McRd. Setting Mx or McRd validates the value,
 * raises a change notification and recomputes Result. The utilisation |Mx/McRd| is derived on each
 * read, returned as the utilisation factor and written with the other figures into report
 * parameters keyed by the index.
 */
using System;
using BIMCommonUtils.Converters.Units;

namespace EC7.Common.Results
{
    public class BendingCapacityResult : AbstractCapacityResult
    {
        private double _Wpl;
        private double _Wel;
        private double _Mx;
        private double _MRd;
        private int _bendingClass;
        private double _wBend;

        public BendingCapacityResult(string index)
            :base(index)
        {

        }

        public double wBending
        {
            // Computed on every read rather than stored, so it follows the latest Mx and McRd; for
            // Mx = -30 and McRd = 120 it gives 0.25.
            get { return ValidateValue(Math.Abs(Mx / McRd)); }
        }

        public double Wpl
        {
            get
            {
                return _Wpl;
            }
            set
            {
                _Wpl = ValidateValue(value);
            }
        }

        public double Wel
        {
            get
            {
                return _Wel;
            }
            set
            {
                _Wel = ValidateValue(value);
            }
        }

        public int BendingClass
        {
            get { return _bendingClass; }
            set { _bendingClass = value; }
        }

        public double Mx
        {
            get
            {
                return _Mx;
            }
            set
            {
                _Mx = ValidateValue(value);
                NotifyPropertyChanged("Mx");
                // Result is recomputed after each of the two setters, so it matches both values
                // whichever of Mx or McRd is set last.
                VerifyResult();
            }
        }

        public double McRd
        {
            get
            {
                return _MRd;
            }
            set
            {
                _MRd = ValidateValue(value);
                NotifyPropertyChanged("McRd");
                VerifyResult();
            }
        }

        public override void PrepareReportParameters(BIMCommonUtils.ReportingServices.IParserParameters parser, string paramer)
        {
            // Keys take the form name_index, so index "3" writes w_b_3, M_RD_3 and so on.
            parser[$"w_b_{_index}"] = UnitsHelper.GetDisplay(wBending, S.NoUnit).ToString();
            parser[$"M_RD_{_index}"] = UnitsHelper.GetDisplay(McRd, S.TorqueUnit).ToString();
            parser[$"W_pl_{_index}"] = UnitsHelper.GetDisplay(Wpl, S.NoUnit).ToString();
            parser[$"W_eff_{_index}"] = UnitsHelper.GetDisplay(Wel, S.NoUnit).ToString();
            parser[$"M_class_{_index}"] = UnitsHelper.GetDisplay(BendingClass, S.NoUnitInt).ToString();
        }


        /// <summary>
        /// Stored separately from wBending and set without validation; the report and the
        /// utilisation factor read wBending instead.
        /// </summary>
        public double wBend
        {
            get
            {
                return _wBend;
            }
            set
            {
                _wBend = value;
            }
        }

        public override double GetWspolczynnikWytezenia()
        {
            return wBending;
        }

        protected override void VerifyResult()
        {
            // The absolute moment is compared, so negative and positive moments of equal size get
            // the same verdict.
            this.Result = BIMCommonUtils.ValueConversionUtils.ComplexLt(Math.Abs(this.Mx), this.McRd) ? Enums.ConnectionResultEnum.Ok : Enums.ConnectionResultEnum.Fail;
        }
    }
}
