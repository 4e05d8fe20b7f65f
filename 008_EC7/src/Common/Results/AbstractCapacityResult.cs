using System;
using System.Runtime.Serialization;
using BIMCommonUtils.ReportingServices;
using EC7.Enums;

namespace EC7.Common.Results
{
    /// <summary>
    /// Base of the capacity checks: the check's index in the report keys, its outcome, which each
    /// check sets in VerifyResult, and its utilisation ratio.
    /// </summary>
    [Serializable]
    public abstract class AbstractCapacityResult : NotifyObject, ISerializable, IWspolczynnikWytezenia
    {
        protected string _index;

        private ConnectionResultEnum _result = ConnectionResultEnum.NA;

        public ConnectionResultEnum Result
        {
            get { return _result; }
            set
            {
                _result = value;
                NotifyPropertyChanged("Result");
            }
        }

        protected Settings Settings
        {
            get { return S; }
        }

        protected AbstractCapacityResult(string index)
        {
            _index = index;
        }

        protected AbstractCapacityResult(SerializationInfo info, StreamingContext context)
        {
            _index = info.GetString("Index");
            _result = (ConnectionResultEnum)info.GetValue("Result", typeof(ConnectionResultEnum));
        }

        /// <summary>
        /// A check that failed is not valid; a passed or not applicable one is.
        /// </summary>
        public bool IsValid()
        {
            return Result != ConnectionResultEnum.NOT_VERIFIED;
        }

        /// <summary>
        /// NaN and infinities, e.g. from a zero resistance, become 0.
        /// </summary>
        protected double ValidateValue(double value)
        {
            return double.IsInfinity(value) || double.IsNaN(value) ? 0 : value;
        }

        public abstract void PrepareReportParameters(IParserParameters parser, string paramer);

        public abstract double GetWspolczynnikWytezenia();

        protected abstract void VerifyResult();

        public virtual void GetObjectData(SerializationInfo info, StreamingContext context)
        {
            info.AddValue("Index", _index);
            info.AddValue("Result", Result);
        }
    }

    /// <summary>
    /// Names of the tension check's values, used as report keys and change notifications.
    /// </summary>
    public static class StretchCapacityPar
    {
        public const string ft0d = "ft0d";
        public const string Sigmat0d = "Sigmat0d";
        public const string wStretch = "wStretch";
    }
}
