/*
 * Holds a crack check result. The acting force FvEd and the resistance F90Rd go through validating
 * setters that notify and re-run VerifyResult. F90Rk and he are only stored and written to the
 * report. The ratio |FvEd/F90Rd| is computed on read and returned by GetWspolczynnikWytezenia. It
 * is written with the other values into report parameters keyed by the index.
 */
using System;
using BIMCommonUtils.ReportingServices;
using EC7.Enums;

namespace EC7.Common.Results
{
    /// <summary>
    /// Odwzorowanie wyniku obliczeń jako bool z informacją o spełnieniu/niespełnieniu warunków
    /// </summary>
    public class CrackCapacityResult : AbstractCapacityResult
    {
        public CrackCapacityResult(string index)
			: base(index)
        {
        }

        /// <summary>
        /// Prawa strona nierówności
        /// </summary>
        public double wCrack
        {
            // For FvEd = -30 and F90Rd = 40 this gives 0.75. F90Rd of zero gives infinity or NaN
            // before ValidateValue sees it.
            get { return ValidateValue(Math.Abs(FvEd / F90Rd)); }
        }

        private double _F90Rk;

        public double F90Rk
        {
            get { return _F90Rk; }
            // This setter does not notify or re-run VerifyResult, because the check does not read
            // F90Rk.
            set { _F90Rk = ValidateValue(value); }
        }

        private double _he;

        public double he
        {
            get { return _he; }
            set { _he = ValidateValue(value); }
        }

        private double _FvEd;

        public double FvEd
        {
            get { return _FvEd; }
            set
            {
                _FvEd = ValidateValue(value);

                NotifyPropertyChanged("FvEd");
                // Result is recomputed after each change of FvEd or F90Rd, and the other value
                // keeps what it held before.
                VerifyResult();
            }
        }

        private double _F90Rd;

        public double F90Rd
        {
            get { return _F90Rd; }
            set
            {
                _F90Rd = ValidateValue(value);

                NotifyPropertyChanged("F90Rd");
                VerifyResult();
            }
        }

        public override void PrepareReportParameters(IParserParameters parser, string paramer)
        {
            // Each key is the index, an underscore and a suffix; he goes under "havg".
            parser[_index + "_" + "Fv_ed"] =
                BIMCommonUtils.Converters.Units.UnitsHelper.GetDisplay(FvEd, S.ForceUnit).ToString();

            parser[_index + "_" + "havg"] =
                BIMCommonUtils.Converters.Units.UnitsHelper.GetDisplay(he, S.NoUnit).ToString();

            parser[_index + "_" + "F90Rd"] =
                BIMCommonUtils.Converters.Units.UnitsHelper.GetDisplay(F90Rd, S.ForceUnit).ToString();

            parser[_index + "_" + "F90Rk"] =
                BIMCommonUtils.Converters.Units.UnitsHelper.GetDisplay(F90Rk, S.ForceUnit).ToString();

            parser[_index + "_" + "wytezenie"] =
                BIMCommonUtils.Converters.Units.UnitsHelper.GetDisplay(wCrack, S.NoUnit).ToString();
        }

        public override double GetWspolczynnikWytezenia()
        {
            return wCrack;
        }

        protected override void VerifyResult()
        {
            // Only FvEd is taken as a magnitude; F90Rd enters with its own sign.
            Result = BIMCommonUtils.ValueConversionUtils.ComplexLt(Math.Abs(FvEd), F90Rd) ? ConnectionResultEnum.Pass : ConnectionResultEnum.NotPass;
        }
    }
}
