/*
 * Describes a ribbon item that may expose a colour. The colour can be null.
 */
namespace Mobile.ViewModels.FluidOnBoardingRibbon.Items.ActivateAccount
{

    public interface IFluidOnBoardingActivateAccountKycAttentionViewModel : IFluidOnBoardingItemViewModel
    {
        FluidOnBoardingColor? Color { get; }
    }
}
