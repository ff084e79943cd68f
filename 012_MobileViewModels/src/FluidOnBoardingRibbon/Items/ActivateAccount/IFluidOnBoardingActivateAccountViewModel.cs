namespace Mobile.ViewModels.FluidOnBoardingRibbon.Items.ActivateAccount
{

    public interface IFluidOnBoardingActivateAccountViewModel
    {
        FluidOnBoardingColor? Color { get; }
    }
}
