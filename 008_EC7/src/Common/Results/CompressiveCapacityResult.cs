/*
 * Holds a compressive check result. The acting force Nc and the resistance NcRd are stored through
 * validating setters, and each set re-runs VerifyResult, so Result follows the latest pair. The
 * ratio |Nc/NcRd| is computed on read and returned by GetWspolczynnikWytezenia. Both forces, the
 * ratio and CompressionClass are also written into report parameters keyed by the index.
 */
using System;
using BIMCommonUtils.ReportingServices;
using EC7.Enums;

namespace EC7.Common.Results
{
    /// <summary>
    /// Odwzorowanie wyniku obliczeń jako bool z informacją o spełnieniu/niespełnieniu warunków
    /// </summary>
    public class CompressiveCapacityResult : AbstractCapacityResult
    {
        public CompressiveCapacityResult(string index) : base(index)
        {
        }

        public override void PrepareReportParameters(IParserParameters parser, string paramer)
        {
            // Each key is the index, an underscore and a suffix, so index "A" gives "A_nc".
            parser[_index + "_" + "nc"] =
                BIMCommonUtils.Converters.Units.UnitsHelper.GetDisplay(Nc, S.ForceUnit).ToString();
            parser[_index + "_" + "nc_rd"] =
                BIMCommonUtils.Converters.Units.UnitsHelper.GetDisplay(NcRd, S.ForceUnit).ToString();

            parser[_index + "_" + "wytezenie"] =
                BIMCommonUtils.Converters.Units.UnitsHelper.GetDisplay(wCompressive, S.NoUnit).ToString();

            parser[_index + "_" + "klasa_zwolnienia_2"] =
                BIMCommonUtils.Converters.Units.UnitsHelper.GetDisplay(CompressionClass, S.NoUnitInt).ToString();
        }

        public override double GetWspolczynnikWytezenia()
        {
            return wCompressive;
        }

        protected override void VerifyResult()
        {
            // Magnitudes are compared, so the sign of either force does not change the outcome.
            Result = BIMCommonUtils.ValueConversionUtils.ComplexLt(Math.Abs(Nc), Math.Abs(NcRd)) ? ConnectionResultEnum.Pass : ConnectionResultEnum.NotPass;
        }

        #region Properties

        /// <summary>
        /// Prawa strona nierówności
        /// </summary>
        public double wCompressive
        {
            // For Nc = -150 and NcRd = 200 this gives 0.75. NcRd of zero gives infinity or NaN
            // before ValidateValue sees it.
            get { return ValidateValue(Math.Abs(Nc / NcRd)); }
        }

        private double _nc;

        public double Nc
        {
            get { return _nc; }
            set
            {
                _nc = ValidateValue(value);

                NotifyPropertyChanged("Nc");
                // Setting Nc before NcRd checks the new Nc against the old NcRd until NcRd is set.
                VerifyResult();
            }
        }

        private double _ncRd;

        public double NcRd
        {
            get { return _ncRd; }
            set
            {
                _ncRd = ValidateValue(value);

                NotifyPropertyChanged("NcRd");
                VerifyResult();
            }
        }

        private int _compressionClass;

        public int CompressionClass
        {
            get { return _compressionClass; }
            // Unlike the forces, this setter neither notifies nor re-verifies.
            set { _compressionClass = value; }
        }

        #endregion
    }
}
