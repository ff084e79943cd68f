/*
 * Rule-based validator over a view model passed as object. It lists the validated properties,
 * returns their errors, can suspend and resume validation, and signals when its rules change.
 */
using System;
using System.Collections.Generic;

namespace Mobile.ViewModels.Validation
{
    public interface IAbstractValidator
    {
        event Action RulesChanged;
        bool IsPropertyIncludedInValidation(string propertyName);
        IEnumerable<string> GetAllPropertiesIncludedInValidation();
        IReadOnlyCollection<ValidationError> GetErrors(object viewModelAsObject);
        void SuspendValidation();
        void ResumeValidation();
    }
}
