/*
 * Collects validation errors per property name by running DataAnnotations attributes through
 * Validator and keeping the messages in a Prism ErrorsContainer. They can be read back through
 * GetErrors and HasErrors, or through the IDataErrorInfo indexer, which returns only the first
 * message. ValidateProperty checks a single value. ValidateViewModel checks the whole object and
 * then either clears the entries or regroups the results by member name.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.ComponentModel.DataAnnotations;
using System.Linq;
using BraveRex.Common;
using Microsoft.Practices.Prism.ViewModel;

namespace BraveRex.ViewModels
{
    public abstract class ValidatingViewModel : NotificationObject, IValidatingViewModel<string>, IDataErrorInfo
    {
        protected string error;

        /// <summary>
        /// Keyed by property name; GetErrors, HasErrors and the IDataErrorInfo indexer all read
        /// from this one container.
        /// </summary>
        readonly ErrorsContainer<string> _errorsContainer;

        public ValidatingViewModel()
        {
            DataErrorInfoLicense.SetLicense();

            // RaiseErrorsChanged is passed as the callback the container invokes with a property
            // name when that property's errors change.
            _errorsContainer = new ErrorsContainer<string>(RaiseErrorsChanged);
        }

        protected void RaiseErrorsChanged(string propertyName)
        {
        }
        
        public IEnumerable GetErrors(string propertyName)
        {
            return _errorsContainer.GetErrors(propertyName);
        }

        public bool HasErrors
        {
            get { return _errorsContainer.HasErrors; }
        }

        protected void SetErrors(string propertyName, IEnumerable<string> newValidationResults)
        {
            _errorsContainer.SetErrors(propertyName, newValidationResults);
        }

        protected void ClearErrors(string propertyName)
        {
            _errorsContainer.ClearErrors(propertyName);
        }

        /// <summary>
        /// Validates the given value rather than the property's stored value, so it can check a
        /// candidate before assignment; an invalid result replaces that property's messages and a
        /// valid one removes them.
        /// </summary>
        protected virtual bool ValidateProperty(string propertyName, object propertyValue)
        {
            var validationResults = new List<ValidationResult>();

            // MemberName selects which property's attributes Validator applies to the value.
            var context = new ValidationContext(this, null, null) { MemberName = propertyName };

            var isValid = Validator.TryValidateProperty(propertyValue, context, validationResults);
            if (!isValid)
            {
                SetErrors(propertyName, validationResults.Select(validationResult => validationResult.ErrorMessage));
            }
            else
            {
                ClearErrors(propertyName);
            }

            return isValid;
        }

        /// <summary>
        /// With validateAllProperties false, TryValidateObject evaluates only Required attributes,
        /// so other rules are skipped unless true is passed.
        /// </summary>
        protected virtual bool ValidateViewModel(bool validateAllProperties = false)
        {
            var validationResults = new List<ValidationResult>();

            var isValid = Validator.TryValidateObject(this, new ValidationContext(this, null, null), validationResults, validateAllProperties);

            if (isValid)
            {
                // Clears the String.Empty key as well as the key of every public property.
                ClearErrors(String.Empty);
                foreach (var property in GetType().GetProperties())
                {
                    ClearErrors(property.Name);
                }
            }
            else
            {
                // Produces one entry per member name, so a result naming two properties is set on
                // both, while a result with no member names is dropped and sets nothing.
                var errorsByProperty = validationResults
                    .SelectMany(validationResult => validationResult.MemberNames,
                                (validationResult, propertyName) => new { PropertyName = propertyName, ValidationResult = validationResult })
                    .GroupBy(item => item.PropertyName, item => item.ValidationResult)
                    .ToArray();

                // Only properties that failed are written here; properties that passed this time
                // keep any earlier messages.
                foreach (var propertyErrors in errorsByProperty)
                {
                    SetErrors(propertyErrors.Key, propertyErrors.Select(validationResult => validationResult.ErrorMessage));
                }
            }

            return isValid;
        }

        void IValidatingViewModel<string>.SetErrors(string propertyName, IEnumerable<string> newValidationResults)
        {
            SetErrors(propertyName, newValidationResults);
        }

        void IValidatingViewModel<string>.ClearErrors(string propertyName)
        {
            ClearErrors(propertyName);
        }

        string IDataErrorInfo.Error
        {
            get
            {
                return error;
            }
        }

        /// <summary>
        /// A property without messages gives null, either from the null check or from
        /// FirstOrDefault on an empty sequence.
        /// </summary>
        string IDataErrorInfo.this[string columnName]
        {
            get
            {
                var errors = _errorsContainer.GetErrors(columnName);
                if (errors != null)
                {
                    var firstError = errors.FirstOrDefault();

                    return firstError;
                }
                return null;
            }
        }
    }
}

internal class ILLicenseModule
{
    public ILLicenseModule()
    {
    }
}
