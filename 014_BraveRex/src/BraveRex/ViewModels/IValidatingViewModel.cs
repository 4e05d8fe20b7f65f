/*
 * Contract for setting or clearing per-property validation results of type T.
 */
using System.Collections.Generic;

namespace BraveRex.ViewModels
{
    public interface IValidatingViewModel<T>
    {
        void SetErrors(string propertyName, IEnumerable<T> newValidationResults);
        void ClearErrors(string propertyName);
    }
}
