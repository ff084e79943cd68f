/*
 * A list property that adds a command for showing extra information.
 */
using Core.Binding.Core;

namespace Mobile.ViewModels.Kyc.Properties.Selectable
{
    public interface IKycProfileListWithInfoPropertyViewModel : IKycProfileListPropertyViewModel
    {
        IMobileCommand ShowAdditionalInfoCommand { get; }
    }
}
