/*
 * Builds a ValidationAdapter for a given validator, view model and mode, passing in the culture
 * service this factory was constructed with.
 */
using System.ComponentModel;
using Core.Container.Attributes;
using Mobile.Domain.Localization;

namespace Mobile.ViewModels.Validation
{
    [Export(InstanceKind.PerResolve, typeof(IValidationAdapterFactory))]
    public class ValidationAdapterFactory:IValidationAdapterFactory
    {
        private readonly ICurrentCultureService _currentCultureService;

        public ValidationAdapterFactory(ICurrentCultureService currentCultureService)
        {
            _currentCultureService = currentCultureService;
        }
        
        public IValidationAdapter Create(IAbstractValidator abstractValidator, INotifyPropertyChanged viewModel, ValidationMode validationMode)
        {
            // Each call gives a new adapter that subscribes to validator and culture events; the
            // caller must Dispose it to detach them.
            return new ValidationAdapter(abstractValidator, viewModel, validationMode,_currentCultureService);
        }
    }
}
