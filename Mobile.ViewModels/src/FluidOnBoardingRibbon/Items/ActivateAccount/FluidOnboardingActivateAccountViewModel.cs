/*
 * Activate-account ribbon drawn in the positive accent color, with the close button and navigation
 * arrow shown. The commands, the title and State come from the shared base.
 */
namespace Mobile.ViewModels.FluidOnBoardingRibbon.Items.ActivateAccount
{
    using Core.Container.Attributes;
    using Mobile.ViewModels.FluidOnBoardingRibbon.Infrastructure;
    using Mobile.ViewModels.Kyc;

    [Export(InstanceKind.Isolated, typeof(IFluidOnBoardingActivateAccountViewModel))]
    public class FluidOnBoardingActivateAccountViewModel : FluidOnBoardingActivateAccountViewModelBase, IFluidOnBoardingActivateAccountViewModel
    {
        public FluidOnBoardingActivateAccountViewModel(
            IActivateAccountService activateAccountService,
            IUserForceHideFluidOnboardingRibbonService forceHideFluidOnboardingRibbonService)
            : base(activateAccountService, forceHideFluidOnboardingRibbonService)
        {
        }

        public FluidOnBoardingColor? Color => FluidOnBoardingColor.PositiveAccentColor;
        /// <summary>
        /// No custom color is supplied, only the accent Color.
        /// </summary>
        public string CustomColor => null;
        public bool IsCloseButtonVisible => true;
        public bool IsNavigationArrowVisible => true;
    }
}
