/*
 * Disposable link between a validator and a view model. It gives the error for each property,
 * lists the validated properties, is told before and after property changes, and raises
 * ErrorsChanged.
 */
using System;
using System.Collections.Generic;

namespace Mobile.ViewModels.Validation
{
    public interface IValidationAdapter : IDisposable
    {
        event Action ErrorsChanged;
        string GetError(string propertyName);
        IEnumerable<string> GetPropertiesIncludedInValidation();
        void InvalidateErrors();
        void OnBeforePropertyChanged(string propertyName);
        void OnAfterPropertyChanged(string propertyName);
    }
}
