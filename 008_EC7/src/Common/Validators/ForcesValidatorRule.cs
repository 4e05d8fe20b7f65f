using EC7.Common.Forces;
using EC7.Common.Resources;
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Windows.Controls;
using BIMCommonUtils;

namespace EC7.Common.Validators
{
    /// <summary>
    /// Force validation rule
    /// </summary>
    public partial class ForcesValidatorRule : ValidationRule
    {
        // The names under which the forces raise their changes (ForcesPair, InternalForces).
        private const string NForcePropertyName = nameof(ForcesPair.NForce);
        private const string VzForcePropertyName = nameof(ForcesPair.VzForce);
        private const string MxForcePropertyName = nameof(InternalForces.MxForce);

        public delegate bool VerifyCollectionDelegate(string key);

        public VerifyCollectionDelegate VerificationFuntion;

        private Dictionary<string, double> forcesCollection;

        private int _backOffset;

        private InternalForces _forces;

        private string _excludeProperty;
        private int _excludeIndex;

        /// <summary>
        /// Gets/Sets excluded property
        /// </summary>
        public string ExcludeProperty
        {
            get { return _excludeProperty; }
            set { _excludeProperty = value; }
        }

        /// <summary>
        /// Gets/Sets excluded index
        /// </summary>
        public int ExcludeIndex
        {
            get { return _excludeIndex; }
            set { _excludeIndex = value; }
        }

        /// <summary>
        /// Gets/Sets back index stop value
        /// </summary>
        public int BackOffset
        {
            get { return _backOffset; }
            set { _backOffset = value; }
        }

        /// <summary>
        /// Adds or replaces an additional force value
        /// </summary>
        /// <param name="forceId"></param>
        /// <param name="forceValue"></param>
        public void Add(string forceId, double forceValue)
        {
            // Add keeps one value per key, replacing an existing one rather than throwing on a
            // duplicate.
            if (!forcesCollection.ContainsKey(forceId))
            {
                forcesCollection.Add(forceId, forceValue);
            }
            else
            {
                forcesCollection[forceId] = forceValue;
            }
        }

        /// <summary>
        /// Sets internal forces
        /// </summary>
        /// <param name="forces"></param>
        public void SetInternalForces(InternalForces forces)
        {
            _forces = forces;
        }

        /// <summary>
        /// Checks other forces validation rule
        /// </summary>
        /// <returns>Returns true if all other forces are "zero", exept the force being compared</returns>
        protected virtual bool CheckOtherForces()
        {
            // Starts true so an empty NVForces list with zero Mx and no custom check counts as all
            // other forces being zero.
            bool result = true;

            string excludeProperty = ExcludeProperty;
            int excludeIndex = ExcludeIndex;

            foreach (var item in _forces.NVForces)
            {
                // The entry at index Count() - BackOffset is skipped entirely; with BackOffset 1
                // and indices 0..n-1 this is the last entry, with BackOffset 0 no entry matches
                // when indices start at 0.
                if (item.Index == (_forces.NVForces.Count() - BackOffset))
                {
                    continue;
                }

                // Each component is skipped only when both the index and the property name match
                // the excluded ones, so the edited cell is not compared with itself.
                if (item.Index != excludeIndex || excludeProperty != NForcePropertyName)
                {
                    result &= ValueConversionUtils.ComplexEq(item.NForce, 0.0d);
                }

                if (item.Index != excludeIndex || excludeProperty != VzForcePropertyName)
                {
                    result &= ValueConversionUtils.ComplexEq(item.VzForce, 0.0d);
                }
            }

            // Mx is a single value, so only the property name decides whether it is excluded;
            // ExcludeIndex plays no part here.
            if (excludeProperty != MxForcePropertyName)
            {
                result &= ValueConversionUtils.ComplexEq(_forces.MxForce, 0.0d);
            }

            // The optional custom check is combined with AND, so it can only turn a "zero" result
            // into "not zero", never the reverse.
            if (VerificationFuntion != null)
            {
                result &= VerificationFuntion(excludeProperty);
            }
            
            return result;
        }

        /// <summary>
        /// See <see cref="System.Windows.Controls.ValidationRule"/>
        /// </summary>
        /// <param name="value">Value to be validated</param>
        /// <param name="cultureInfo"></param>
        /// <returns></returns>
        public override ValidationResult Validate(object value, CultureInfo cultureInfo)
        {
            bool result = false;
            var listValue = ValueConversionUtils.ParseValue(value, cultureInfo);
            // Only a zero entry triggers the check; any non-zero value always passes.
            if (ValueConversionUtils.ComplexEq(listValue, 0.0d))
            {
                result = result || CheckOtherForces();
            }
            // Here true means every other force is zero too, which is the rejected case.
            if (result)
            {
                return new ValidationResult(false, ErrorMessages.ValidatorForcesMessage);
            }
            else
            {
                return new ValidationResult(true, null);
            }
        }

        /// <summary>
        /// Constructor
        /// </summary>
        public ForcesValidatorRule()
        {
            forcesCollection = new Dictionary<string, double>();
        }
    }
}
