/*
 * Holds the outcome of a tension check as a design stress and a design strength. Each setter
 * validates its value, raises a change notice and re-runs the check, so Result follows the latest
 * pair. The utilization ratio is the absolute stress divided by the strength, and the report
 * exports all three values.
 */
#pragma warning disable 1591
using System;
using BIMCommonUtils.ReportingServices;
using EC7.Enums;
using System.Runtime.Serialization;
using BIMCommonUtils;
using BIMCommonUtils.Converters.Units;

namespace EC7.Common.Results
{
    public class StretchCapacityResult : AbstractCapacityResult              
    {          
        private double _Sigmat0d;
        private double _ft0d;

        #region Wspołczynnik wytężenia
        public override void PrepareReportParameters(IParserParameters parser, string paramer)
        {
            // Each key is the parameter name plus _index. The two stresses are shown in the
            // configured stress unit and the ratio in no unit.
            parser[StretchCapacityPar.ft0d + _index] = UnitsHelper.GetDisplay(ft0d, Settings.StressUnit).ToString();         
            parser[StretchCapacityPar.Sigmat0d + _index] = UnitsHelper.GetDisplay(Sigmat0d, Settings.StressUnit).ToString();
            parser[StretchCapacityPar.wStretch + _index] = UnitsHelper.GetDisplay(wStretch, Settings.NoUnit).ToString();
        }

        /// <summary>
        /// Odwołania do paametrów wejściowych
        /// </summary>
        public double Sigmat0d
        {
            get
            {
                return _Sigmat0d;
            }
            set
            {
                // The check runs after every set, so setting the stress first compares it with the
                // previous strength until ft0d is also set.
                _Sigmat0d = ValidateValue(value);               
                NotifyPropertyChanged(StretchCapacityPar.Sigmat0d);
                VerifyResult();
            }
        }

        public double ft0d
        {
            get
            {
                return _ft0d;
            }
            set
            {
                _ft0d = ValidateValue(value);
                NotifyPropertyChanged(StretchCapacityPar.ft0d);
                VerifyResult();
            }
        }

        /// <summary>
        /// Odwołania do parametrów wynikowych
        /// </summary>
        public double wStretch
        {
            get
            {
                // Example: Sigmat0d = -6 and ft0d = 12 give 0.5, because the sign is dropped. With
                // ft0d at zero, the quotient is infinity or NaN before ValidateValue sees it.
                return ValidateValue(Math.Abs(Sigmat0d / ft0d));
            }
        }
        #endregion

        public override double GetWspolczynnikWytezenia()
        {
            return wStretch;
        }           
        #region weryfikacja wyniku
        protected override void VerifyResult()
        {
            // Stress is compared by magnitude. Only a true result from ComplexLt gives the safe
            // state; any other result gives local overload.
            Result = (ValueConversionUtils.ComplexLt(Math.Abs(Sigmat0d), ft0d) == true) ? ConnectionResultEnum.connectionStateSafe : ConnectionResultEnum.connectionStateLocalOverload;          
        }
        #endregion

        #region Serializacja
        public override void GetObjectData(System.Runtime.Serialization.SerializationInfo info, System.Runtime.Serialization.StreamingContext context)
        {
            base.GetObjectData(info, context);            
        }

        public StretchCapacityResult(string index) : base(index)
        {          
        }

        public StretchCapacityResult(SerializationInfo info, System.Runtime.Serialization.StreamingContext context)
            : base(info, context) 
        {            
        }
        
        #endregion
    }
}
#pragma warning restore 1591
