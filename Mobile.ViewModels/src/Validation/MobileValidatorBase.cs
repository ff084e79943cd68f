/*
 * Base for rule-based validators: a subclass registers rules, each a property name with a function
 * returning a message or null, and GetErrors runs every rule against a view model in registration
 * order. Adding a rule or a dependent property, suspending and resuming each raise RulesChanged
 * through a virtual method, so a subclass can reroute the notification. While validation is
 * suspended, GetErrors returns a shared empty list instead of running rules.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Linq.Expressions;
using Core.Tools.Extensions;
using Core.Tools.Helpers;

namespace Mobile.ViewModels.Validation
{
    public abstract class MobileValidatorBase<TViewModel> : IAbstractValidator
    {
        /// <summary>
        /// Rule functions return this for no error; an empty string is treated as no error too.
        /// </summary>
        protected const string NoError = null;
        /// <summary>
        /// Names that have a rule or a dependent entry; duplicates collapse here, while the rule
        /// list may hold several rules for one name.
        /// </summary>
        private readonly HashSet<string> _propertiesIncludedInValidation = new HashSet<string>();
        private readonly List<ValidationFunctionWrapper> _validatorFunctions = new List<ValidationFunctionWrapper>();
        /// <summary>
        /// One empty list shared by all suspended validators with the same type argument.
        /// </summary>
        private static readonly List<ValidationError> _noErrors = new List<ValidationError>();
        private bool _isValidationActive = true;

        protected MobileValidatorBase()
        { }

        public event Action RulesChanged;

        public bool IsPropertyIncludedInValidation(string propertyName)
        {
            return _propertiesIncludedInValidation.Contains(propertyName);
        }

        public IEnumerable<string> GetAllPropertiesIncludedInValidation()
        {
            return _propertiesIncludedInValidation;
        }

        public IReadOnlyCollection<ValidationError> GetErrors(object viewModelAsObject)
        {
            // The argument is checked before the suspension flag, so a null or wrongly typed view
            // model throws even while validation is suspended.
            var viewModel = ConvertViewModel(viewModelAsObject);

            if (!_isValidationActive)
            {
                return _noErrors;
            }

            // Each failing rule yields its own ValidationError, so one property can appear more
            // than once; ToArray builds the result at once, so later rule changes do not alter it.
            return _validatorFunctions
                .Select(validationFunction => new { validationFunction, validationError = validationFunction.ErrorFunction(viewModel)})
                .Where(a => !string.IsNullOrEmpty(a.validationError))
                .Select(a => new ValidationError(a.validationFunction.PropertyName,a.validationError))
                .ToArray();
        }

        public void SuspendValidation()
        {
            _isValidationActive = false;
            RaiseRulesChanged();
        }

        public void ResumeValidation()
        {
            _isValidationActive = true;
            RaiseRulesChanged();
        }

        protected void AddRule(string propertyName, ErrorFunc errorFunction)
        {
            _propertiesIncludedInValidation.Add(propertyName);

            _validatorFunctions.Add(new ValidationFunctionWrapper(propertyName, errorFunction));

            RaiseRulesChanged();
        }

        /// <summary>
        /// Marks a property as relevant without adding a rule, so ValidationAdapter still raises
        /// ErrorsChanged when that property changes.
        /// </summary>
        protected void AddDependentProperty(string propertyName)
        {
            _propertiesIncludedInValidation.Add(propertyName);

            RaiseRulesChanged();
        }

        protected void AddRule<TResult>(Expression<Func<TViewModel, TResult>> propertyExpression, ErrorFunc errorFunction)
        {
            // The name is taken from the property lambda.
            var propertyName = PropertyChangedHelper.GetPropertyName(propertyExpression);
            AddRule(propertyName, errorFunction);
        }

        protected virtual void RaiseRulesChanged()
        {
            RulesChanged.Raise();
        }

        private static TViewModel ConvertViewModel(object viewModelAsObject)
        {
            if (viewModelAsObject == null)
            {
                throw new ArgumentNullException(nameof(viewModelAsObject));
            }
            if (viewModelAsObject is TViewModel viewModel)
            {
                return viewModel;
            }
            throw new ArgumentException(
                $"Argument {nameof(viewModelAsObject)} must be of type {typeof (TViewModel).Name} but is of type {viewModelAsObject.GetType().Name}");
        }

        protected delegate string ErrorFunc(TViewModel viewModel);

        private class ValidationFunctionWrapper
        {
            public ValidationFunctionWrapper(string propertyName, ErrorFunc errorFunction)
            {
                PropertyName = propertyName;
                ErrorFunction = errorFunction;
            }

            public string PropertyName { get; }

            public ErrorFunc ErrorFunction { get; }
        }
    }
}
