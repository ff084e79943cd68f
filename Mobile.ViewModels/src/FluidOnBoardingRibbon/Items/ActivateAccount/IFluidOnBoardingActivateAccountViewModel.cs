/*
 * Describes a ribbon item that exposes a nullable colour.
 */
namespace Mobile.ViewModels.FluidOnBoardingRibbon.Items.ActivateAccount
{

    public interface IFluidOnBoardingActivateAccountViewModel : IFluidOnBoardingItemViewModel
    {
        FluidOnBoardingColor? Color { get; }
    }
}
