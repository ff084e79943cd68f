/*
 * Declares a factory that builds IPropertyStateProvider instances for KYC property view models. It
 * has a general overload and typed ones for date, string, agreement and list properties.
 */
using Mobile.ViewModels.Kyc.Properties.Editable.BooleanProperties;
using Mobile.ViewModels.Kyc.Properties.Editable.DateTimeProperties;
using Mobile.ViewModels.Kyc.Properties.Editable.StringProperties;
using Mobile.ViewModels.Kyc.Properties.Selectable;

namespace Mobile.ViewModels.Kyc.Properties.State
{
    public interface IStateProvidersFactory
    {
        /// <summary>
        /// The general overload. defaultValue is optional and is false when omitted.
        /// </summary>
        IPropertyStateProvider Create(IKycProfilePropertyViewModel viewModel, bool defaultValue = false);

        IPropertyStateProvider CreateForDateProperty(IKycProfileDatePropertyViewModel viewModel);

        IPropertyStateProvider CreateForStringProperty(IKycProfileStringPropertyViewModel viewModel);

        /// <summary>
        /// Only the agreement overload takes a per-call nonBlankValue.
        /// </summary>
        IPropertyStateProvider CreateForAgreementProperty(IKycProfileAgreementPropertyViewModel viewModel, bool nonBlankValue);

        IPropertyStateProvider CreateForListProperty(IKycProfileListPropertyViewModel viewModel);
    }
}
