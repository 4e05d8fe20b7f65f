/*
 * Holds six capacity check results and two section areas for one structural element, and combines
 * them into one validity flag, one set of report parameters and one governing utilisation ratio.
 * Each sub-result is built with the element's index string, so the index must be in place before
 * ConstructResultsObjects runs. The parameterless constructor leaves all six sub-results null, so
 * PrepareReportParameters, IsValid and GetWspolczynnikWytezenia need an instance made by another
 * constructor. Serialization keeps only An, UserDefinedAn and the index; on deserialization the
 * sub-results are rebuilt empty, and A and AnLocationZ start at zero.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.Serialization;
using System.Text;

using BIMCommonUtils.Converters;
using BIMCommonUtils.Converters.Units;
using BIMCommonUtils.ReportingServices;

namespace EC7.Common.Results
{
    [Serializable]
    public class ElementResults : NotifyObject, ISerializable, IWspolczynnikWytezenia
    {
        /// <summary>
        /// Returns 0 in place of NaN or any infinity, so the numeric setters never store a
        /// non-finite value; for example, setting An to 1.0/0.0 stores 0.
        /// </summary>
        protected double ValidateValue(double value)
        {
            if (double.IsInfinity(value)
                || double.IsNaN(value)
                || double.IsNegativeInfinity(value)
                || double.IsPositiveInfinity(value))
                return 0;

            return value;
        }

        #region Results'Properties
        private StretchCapacityResult _stretchCapacityResult;
        public StretchCapacityResult stretchCapacityResult
        {
            get { return _stretchCapacityResult; }
            set { _stretchCapacityResult = value; }
        }

        private ShearCapacityResult _shearCapacityResult;
        public ShearCapacityResult shearCapacityResult
        {
            get { return _shearCapacityResult; }
            set { _shearCapacityResult = value; }
        }

        private BlockShearCapacityResult _blockShearCapacityResult;
        public BlockShearCapacityResult blockShearCapacityResult
        {
            get { return _blockShearCapacityResult; }
            set { _blockShearCapacityResult = value; }
        }

        private BendingCapacityResult _bendingCapacityResult;
        public BendingCapacityResult bendingCapacityResult
        {
            get { return _bendingCapacityResult; }
            set { _bendingCapacityResult = value; }
        }

        private CompressiveCapacityResult _compressiveCapacityResult;
        public CompressiveCapacityResult compressiveCapacityResult
        {
            get { return _compressiveCapacityResult; }
            set { _compressiveCapacityResult = value; }
        }

        private CrackCapacityResult _crackCapacityResult;
        public CrackCapacityResult crackCapacityResult
        {
            get { return _crackCapacityResult; }
            set { _crackCapacityResult = value; }
        }
        #endregion

        #region Force Properties
        private double _AnLocationZ;
        public double AnLocationZ
        {
            get { return _AnLocationZ; }
            set
            {
                // The value is sanitised before it is stored, and the change notification fires on
                // every assignment, even when the value is the same.
                _AnLocationZ = ValidateValue(value);
                NotifyPropertyChanged("AnLocationZ");
            }
        }        

        private bool _userDefinedAn = false;
        public bool UserDefinedAn
        {
            get { return _userDefinedAn; }
            set
            {
                _userDefinedAn = value;
                NotifyPropertyChanged("UserDefinedAn");
            }
        }

        private double _An;
        public double An
        {
            get { return _An; }
            set
            {
                _An = ValidateValue(value);
                NotifyPropertyChanged("An");
            }
        }

        /// <summary>
        /// A is sanitised like An, but its setter raises no change notification and GetObjectData
        /// does not write it, so it is lost on a serialization round trip.
        /// </summary>
        private double _A;
        public double A
        {
            get { return _A; }
            set
            {
                _A = ValidateValue(value);
            }
        }
        #endregion

        /// <summary>
        /// Appended to report parameter keys and handed to every sub-result; with index "1", the
        /// first key written below is "An1jednostka".
        /// </summary>
        protected string _index;

        public virtual void PrepareReportParameters(IParserParameters parser, string paramer)
        {
            // An and A are converted to the section area unit currently chosen in Settings before
            // they are formatted as text.
            parser["An" + _index + "jednostka"] = UnitsHelper.GetDisplay(An, Settings.Instance.ElementSectionAreaUnit).ToString();
            parser["A" + _index + "jednostka"] = UnitsHelper.GetDisplay(A, Settings.Instance.ElementSectionAreaUnit).ToString();

            // Each sub-result adds its own parameters to the same parser, so all six must be
            // non-null here.
            stretchCapacityResult.PrepareReportParameters(parser, paramer);

            crackCapacityResult.PrepareReportParameters(parser, paramer);

            shearCapacityResult.PrepareReportParameters(parser, paramer);

            compressiveCapacityResult.PrepareReportParameters(parser, paramer);

            bendingCapacityResult.PrepareReportParameters(parser, paramer);

            blockShearCapacityResult.PrepareReportParameters(parser, paramer);
        }

        public virtual bool IsValid()
        {
            // The non-short-circuit & calls every sub-result's IsValid even after one returns
            // false; the result is true only when all six are valid.
            return
              (stretchCapacityResult.IsValid()
              & shearCapacityResult.IsValid()
              & blockShearCapacityResult.IsValid()
              & bendingCapacityResult.IsValid()
              & compressiveCapacityResult.IsValid()
              & crackCapacityResult.IsValid());
        }

        /// <summary>
        /// Changing Index later only changes future report keys and serialization; it does not
        /// rebuild the sub-results, which keep the index they were created with.
        /// </summary>
        public string Index
        {
            get { return _index; }
            set
            {
                _index = value;
            }
        }

        /// <summary>
        /// Replaces all six sub-results with new instances tied to the current _index, which
        /// discards any results they held.
        /// </summary>
        protected virtual void ConstructResultsObjects()
        {
            stretchCapacityResult = new StretchCapacityResult(_index);            
            shearCapacityResult = new ShearCapacityResult(_index);
            blockShearCapacityResult = new BlockShearCapacityResult(_index);
            bendingCapacityResult = new BendingCapacityResult(_index);
            compressiveCapacityResult = new CompressiveCapacityResult(_index);
            crackCapacityResult = new CrackCapacityResult(_index);
        }

        /// <summary>
        /// Empty in this class; derived classes can override it.
        /// </summary>
        internal virtual void InvalidateResults()
        {

        }

        
        #region Constructors
        public ElementResults() { }

        public ElementResults(string index)
        {
            _index = index;
            ConstructResultsObjects();
        }
        #endregion

        #region SerializationAndCloning
        /// <summary>
        /// Serialization Constructor
        /// </summary>
        public ElementResults(SerializationInfo info, StreamingContext context)
        { 
            // Assigned through the property, so a non-finite stored value comes back as 0 and a
            // change notification fires. The key names here must match those written in
            // GetObjectData.
            An = (double)info.GetValue("An", typeof(double));


            UserDefinedAn = info.GetBoolean("UserDefinedAn");

            // The index is stored under the key "idElement", not "Index".
            _index = info.GetString("idElement");

            // The sub-results are created fresh instead of being read from the stream, so their
            // earlier values are not restored.
            ConstructResultsObjects();

        }

        public virtual void GetObjectData(SerializationInfo info, StreamingContext context)
        {
            info.AddValue("An", An);


            info.AddValue("UserDefinedAn", UserDefinedAn);
            info.AddValue("idElement", Index);
        }

        /// <summary>
        /// Returns the largest utilisation ratio among the checks whose Result is not NA. For
        /// example, with stretch 0.4, shear 0.9 and the rest NA, it returns 0.9. When every check
        /// is NA it returns -1.
        /// </summary>
        public virtual double GetWspolczynnikWytezenia()
        {
            List<double> l = new List<double>();                        

            if (stretchCapacityResult.Result != Enums.ConnectionResultEnum.NA)
            {
                l.Add(stretchCapacityResult.wStretch);
            }                        

            if (shearCapacityResult.Result != Enums.ConnectionResultEnum.NA)
            {
                l.Add(shearCapacityResult.wShear);
            }

            if (blockShearCapacityResult.Result != Enums.ConnectionResultEnum.NA)
            {
                l.Add(blockShearCapacityResult.wBlockShear);
            }

            if (bendingCapacityResult.Result != Enums.ConnectionResultEnum.NA)
            {
                l.Add(bendingCapacityResult.wBend);
            }

            if (compressiveCapacityResult.Result != Enums.ConnectionResultEnum.NA)
            {
                l.Add(compressiveCapacityResult.wCompressive);                
            }

            if (crackCapacityResult.Result != Enums.ConnectionResultEnum.NA)
            {
                l.Add(crackCapacityResult.wCrack);                
            }

            if (l.Count != 0)
                return l.Max();
            else
                return -1;
        }

        #endregion
    }
}
