/*
 * Holds the figures of one indexed tension capacity check and derives its pass or fail state.
 * Setting Nt or NtRd stores the value through ValidateValue, raises a change notification and
 * reruns VerifyResult, so Result tracks both forces whichever is set last. The other doubles pass
 * only through ValidateValue, and the integer counts are kept as given. PrepareReportParameters
 * writes eleven of these values to the parser under keys ending in the index and "_S1".
 */
using System;

using EC7.Enums;
using BIMCommonUtils;
using BIMCommonUtils.Converters.Units;
using BIMCommonUtils.ReportingServices;

namespace EC7.Common.Results
{
    public class StretchForcesCapacityResult : AbstractCapacityResult
    {
        private double _nt;
        private double _ntRd;
        private double _nplRd;
        private double _d0;
        private double _ad1;
        private double _ad2;
        private double _s;
        private double _ad;
        private double _nuRd;
        private int _npmax;
        private int _nb;
        private int _nbColumn;
        private int _npmaxColumn;
        
        public StretchForcesCapacityResult(string index) : base(index) 
        {
        }

        public double Nt
        {
            get { return _nt; }
            // Notification comes before VerifyResult, so listeners see the new Nt while Result may
            // still reflect the old one.
            set
            {
                _nt = ValidateValue(value);
                NotifyPropertyChanged("Nt");
                VerifyResult();
            }
        }

        public double NtRd
        {
            get { return _ntRd; }
            set
            {
                _ntRd = ValidateValue(value);
                NotifyPropertyChanged("NtRd");
                VerifyResult();
            }
        }

        /// <summary>
        /// These counts skip validation and notification, and only npmax reaches the report.
        /// </summary>
        public int npmax
        {
            get { return _npmax; }
            set { _npmax = value; }
        }

        public int nb
        {
            get { return _nb; }
            set { _nb = value; }
        }

        public int nbColumn
        {
            get { return _nbColumn; }
            set { _nbColumn = value; }
        }

        public int npmaxColumn
        {
            get { return _npmaxColumn; }
            set { _npmaxColumn = value; }
        }
        
        public double NplRd
        {
            get { return _nplRd; }
            set { _nplRd = ValidateValue(value); }
        }

        public double d0
        {
            get { return _d0; }
            set { _d0 = ValidateValue(value); }
        }

        public double Ad1
        {
            get { return _ad1; }
            set { _ad1 = ValidateValue(value); }
        }

        public double Ad2
        {
            get { return _ad2; }
            set { _ad2 = ValidateValue(value); }
        }

        public double s
        {
            get { return _s; }
            set { _s = ValidateValue(value); }
        }

        public double Ad
        {
            get { return _ad; }
            set { _ad = ValidateValue(value); }
        }

        public double NuRd
        {
            get { return _nuRd; }
            set { _nuRd = ValidateValue(value); }
        }

        /// <summary>
        /// Recomputed on every read, so it always reflects the current forces; for Nt = -120 and
        /// NtRd = 200 it gives |-0.6| = 0.6.
        /// </summary>
        public double wStretchForces
        {
            get { return ValidateValue(Math.Abs(Nt / NtRd)); }
        }

        /// <summary>
        /// Each key is the property name plus _index plus "_S1", so several results can share one
        /// parser without clashing when their indexes differ.
        /// </summary>
        public override void PrepareReportParameters(IParserParameters parser, string paramer)
        {
            parser["wStretchForces" + _index + "_S1"] = UnitsHelper.GetDisplay(wStretchForces, S.NoUnit).ToString();
            parser["Nt" + _index + "_S1"] = UnitsHelper.GetDisplay(Nt, S.ForceUnit).ToString();
            parser["NtRd" + _index + "_S1"] = UnitsHelper.GetDisplay(NtRd, S.ForceUnit).ToString();
            parser["NplRd" + _index + "_S1"] = UnitsHelper.GetDisplay(NplRd, S.ForceUnit).ToString();
            parser["NuRd" + _index + "_S1"] = UnitsHelper.GetDisplay(NuRd, S.ForceUnit).ToString();
            parser["d0" + _index + "_S1"] = UnitsHelper.GetDisplay(d0, S.ElementSectionUnit).ToString();
            parser["s" + _index + "_S1"] = UnitsHelper.GetDisplay(s, S.ElementSectionUnit).ToString();
            parser["Ad1" + _index + "_S1"] = UnitsHelper.GetDisplay(Ad1, S.ElementSectionAreaUnit).ToString();
            parser["Ad2" + _index + "_S1"] = UnitsHelper.GetDisplay(Ad2, S.ElementSectionAreaUnit).ToString();
            parser["Ad" + _index + "_S1"] = UnitsHelper.GetDisplay(Ad, S.ElementSectionAreaUnit).ToString();
            // The count goes through the integer display path, unlike the double values above.
            parser["npmax" + _index + "_S1"] = UnitsHelper.GetDisplay(npmax, S.NoUnitInt).ToString();
        }

        /// <summary>
        /// Returns the same ratio as wStretchForces, so the reported figure and the utilisation
        /// agree.
        /// </summary>
        public override double GetWspolczynnikWytezenia()
        {
            return wStretchForces;
        }

        protected override void VerifyResult()
        {
            // The sign of Nt is dropped before comparing, so a force of -120 and one of 120 give
            // the same verdict against NtRd.
            this.Result = ValueConversionUtils.ComplexLt(Math.Abs(Nt), NtRd) ? ConnectionResultEnum.PASS : ConnectionResultEnum.NOTPASS;
        }
    }
}
