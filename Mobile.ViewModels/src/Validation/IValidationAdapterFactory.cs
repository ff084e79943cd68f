/*
 * Creates an adapter that links a validator to a property-changed view model in a given validation
 * mode.
 */
using System.ComponentModel;

namespace Mobile.ViewModels.Validation
{
    public interface IValidationAdapterFactory
    {
        IValidationAdapter Create(IAbstractValidator abstractValidator, INotifyPropertyChanged viewModel, ValidationMode validationMode);
    }
}
