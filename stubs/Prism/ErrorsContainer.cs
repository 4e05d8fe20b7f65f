// Stand-in for Prism 4's Microsoft.Practices.Prism.ViewModel.ErrorsContainer<T> (outside code that no
// registry serves): only the members the tree calls.
using System;
using System.Collections.Generic;
using System.Linq;

namespace Microsoft.Practices.Prism.ViewModel
{
    /// <summary>Keeps validation errors per property name and reports each change of a property's errors.</summary>
    public class ErrorsContainer<T>
    {
        private static readonly T[] noErrors = new T[0];
        private readonly Action<string> raiseErrorsChanged;
        private readonly Dictionary<string, List<T>> validationResults = new Dictionary<string, List<T>>();

        public ErrorsContainer(Action<string> raiseErrorsChanged)
        {
            if (raiseErrorsChanged == null)
            {
                throw new ArgumentNullException(nameof(raiseErrorsChanged));
            }
            this.raiseErrorsChanged = raiseErrorsChanged;
        }

        public bool HasErrors
        {
            get { return validationResults.Count != 0; }
        }

        /// <summary>The errors of one property (a null name means the empty one); none gives an empty list.</summary>
        public IEnumerable<T> GetErrors(string propertyName)
        {
            List<T> errors;
            return validationResults.TryGetValue(propertyName ?? string.Empty, out errors) ? errors : noErrors;
        }

        public void ClearErrors(string propertyName)
        {
            SetErrors(propertyName, new List<T>());
        }

        /// <summary>Replaces a property's errors; an empty or null list removes them.</summary>
        public void SetErrors(string propertyName, IEnumerable<T> newValidationResults)
        {
            string key = propertyName ?? string.Empty;
            bool hadErrors = validationResults.ContainsKey(key);
            List<T> errors = newValidationResults == null ? new List<T>() : newValidationResults.ToList();

            if (errors.Count == 0)
            {
                if (!hadErrors)
                {
                    return;
                }
                validationResults.Remove(key);
            }
            else
            {
                validationResults[key] = errors;
            }
            raiseErrorsChanged(key);
        }
    }
}
