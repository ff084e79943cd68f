namespace Mobile.ViewModels.FluidOnBoardingRibbon.Items.ActivateAccount
{

    public interface IFluidOnBoardingActivateAccountKycAttentionViewModel
    {
        FluidOnBoardingColor? Color { get; }
    }
}
