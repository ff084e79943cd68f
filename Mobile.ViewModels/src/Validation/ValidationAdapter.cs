/*
 * Connects one validator to one view model: it caches the validator's error list, drops that cache
 * whenever a property, the rules or the current culture change, and raises ErrorsChanged so the
 * owner can reread errors. The validation mode decides which properties report errors: Always
 * reports every property, and the other modes report only properties recorded as changed.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using Core.Tools.Extensions;
using Mobile.Domain.Localization;

namespace Mobile.ViewModels.Validation
{
    public class ValidationAdapter:IValidationAdapter,ICurrentCultureChangedListener
    {
        private readonly IAbstractValidator _abstractValidator;
        private readonly ICurrentCultureService _currentCultureService;
        /// <summary>
        /// Names passed to OnBeforePropertyChanged; nothing in this class removes them, so a
        /// property keeps reporting errors once it has changed.
        /// </summary>
        private readonly HashSet<string> _changedProperties = new HashSet<string>();
        private readonly ValidationMode _validationMode;
        private readonly INotifyPropertyChanged _viewModel;
        /// <summary>
        /// Set by a change with no property name, unless the mode is OnExactPropertyChanged; from
        /// then on every property reports.
        /// </summary>
        private bool _allPropertiesChanged;
        private IReadOnlyCollection<ValidationError> _validationErrors;

        public ValidationAdapter(IAbstractValidator abstractValidator, INotifyPropertyChanged viewModel, ValidationMode validationMode,
            ICurrentCultureService currentCultureService)
        {
            _abstractValidator = abstractValidator;
            _viewModel = viewModel;
            _validationMode = validationMode;
            _currentCultureService = currentCultureService;
            _abstractValidator.RulesChanged += AbstractValidatorOnRulesChanged;
            _currentCultureService.CurrentCultureChangedEvent.AddListener(this, true);
        }

        /// <summary>
        /// Rules run only on the first read after an invalidation.
        /// </summary>
        private IReadOnlyCollection<ValidationError> ValidationErrors => _validationErrors ?? (_validationErrors = _abstractValidator.GetErrors(_viewModel));
   
        public void OnCurrentCultureChanged()
        {
            // Messages come from localized strings such as MobileStrings, so they are recomputed
            // for the new culture.
            InvalidateErrors();
            RaiseErrorsChanged();
        }


        public event Action ErrorsChanged;

        public string GetError(string propertyName)
        {
            var shouldGetError = _allPropertiesChanged || _changedProperties.Contains(propertyName);
            // In OnPropertyChanged mode, for example, GetError("Email") returns null until Email,
            // or all properties, have been reported as changed.
            var calculateValidationErrors = _validationMode == ValidationMode.Always | shouldGetError;

            if (!calculateValidationErrors)
            {
                return null;
            }
            // When several rules fail for the property, only the first message is returned.
            var validationFailure = ValidationErrors.FirstOrDefault(failure => failure.PropertyName==propertyName);
            return validationFailure?.ErrorMessage;
        }

        public IEnumerable<string> GetPropertiesIncludedInValidation()
        {
            return _abstractValidator.GetAllPropertiesIncludedInValidation();
        }

        public void InvalidateErrors()
        {
            _validationErrors = null;
        }

        public void OnBeforePropertyChanged(string propertyName)
        {
            // A change may affect rules that read other properties, so the whole cached list is
            // dropped.
            InvalidateErrors();

            if (!string.IsNullOrEmpty(propertyName))
            {
                _changedProperties.Add(propertyName);
            }
            else if (_validationMode != ValidationMode.OnExactPropertyChanged)
            {
                _allPropertiesChanged = true;
            }
        }

        public void OnAfterPropertyChanged(string propertyName)
        {
            var isGeneralProperty = string.IsNullOrEmpty(propertyName);

            // Changes to properties that no rule or dependency mentions raise nothing.
            if (isGeneralProperty || _abstractValidator.IsPropertyIncludedInValidation(propertyName))
            {
                RaiseErrorsChanged();
            }
        }

        private void AbstractValidatorOnRulesChanged()
        {
            InvalidateErrors();
            RaiseErrorsChanged();
        }

        private void RaiseErrorsChanged()
        {
            ErrorsChanged.Raise();
        }
        
        public void Dispose()
        {
            _abstractValidator.RulesChanged -= AbstractValidatorOnRulesChanged;
            _currentCultureService.CurrentCultureChangedEvent.RemoveListener(this);
        }
    }
}
