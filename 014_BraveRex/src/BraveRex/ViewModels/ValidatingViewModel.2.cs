/*
 * Keeps per-property validation errors in a Prism ErrorsContainer keyed by property name, exposed
 * through GetErrors/HasErrors and through IDataErrorInfo. ValidateProperty and ValidateViewModel
 * run data-annotation validation on this instance and write the outcome into the container. The
 * IDataErrorInfo indexer reads the same container, so a binding sees whatever the last validation
 * stored.
 */
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.ComponentModel.DataAnnotations;
using System.Linq;
using Microsoft.Practices.Prism.ViewModel;

namespace BraveRex.ViewModels
{
	public abstract class ValidatingViewModel : NotificationObject, IDataErrorInfo, IValidatingViewModel<string>
	{
		readonly ErrorsContainer<string> _validationResults;

		protected ValidatingViewModel()
		{
			// The container calls the given method with the property name whenever that property's
			// errors change.
			_validationResults = new ErrorsContainer<string>(RaiseErrorsChanged);
		}

		public IEnumerable GetErrors(string propertyName)
		{
			return _validationResults.GetErrors(propertyName);
		}

		public bool HasErrors
		{
			get { return _validationResults.HasErrors; }
		}

		protected void RaiseErrorsChanged(string propertyName)
		{
		}

		protected void SetErrors(string propertyName, IEnumerable<string> newValidationResults)
		{
			_validationResults.SetErrors(propertyName, newValidationResults);
		}

		protected void ClearErrors(string propertyName)
		{
			_validationResults.ClearErrors(propertyName);
		}

		protected virtual bool ValidateProperty(string propertyName, object propertyValue)
		{
			var validationResults = new List<ValidationResult>();
			// MemberName lets the validator find the attributes on that one property; a name that
			// is not a property of this type makes TryValidateProperty throw.
			var validationContext = new ValidationContext(this, null, null) { MemberName = propertyName };

			bool isValid = Validator.TryValidateProperty(
				propertyValue, validationContext,
				validationResults);

			if (isValid)
				ClearErrors(propertyName);
			else
				SetErrors(propertyName, validationResults.Select(vr => vr.ErrorMessage));

			return isValid;
		}

		protected virtual bool ValidateViewModel(bool validateAllProperties = false)
		{
			var validationResults = new List<ValidationResult>();
			var validationContext = new ValidationContext(this, null, null);

			// With validateAllProperties false, the validator checks only required-field
			// attributes on properties.
			bool isValid = Validator.TryValidateObject(this, validationContext, validationResults, validateAllProperties);

			if (!isValid)
			{
				// Each result is paired with every member name it lists, so a result naming "Name"
				// and "Age" lands under both keys; results with no member names drop out.
				var groupedByMemberNames = from vr in validationResults
										   from mn in vr.MemberNames
										   select new { ValidationResult = vr, PropertyName = mn } into v
										   group v.ValidationResult by v.PropertyName;

				foreach (var propertyResults in groupedByMemberNames)
				{
					SetErrors(propertyResults.Key, propertyResults.Select(vr => vr.ErrorMessage));
				}
			}
			else
			{
				// Clears the entry kept under the empty key and the entry of every property.
				ClearErrors(string.Empty);
				foreach (var property in GetType().GetProperties())
					ClearErrors(property.Name);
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
			get { return error; }
		}

		string IDataErrorInfo.this[string columnName]
		{
			get
			{
				var validationResults = _validationResults.GetErrors(columnName);

				// Only the first stored message is returned; when the container gives null, null
				// comes back, meaning no error.
				return validationResults == null ? null : validationResults.FirstOrDefault();
			}
		}

		protected string error = null;
	}
}
