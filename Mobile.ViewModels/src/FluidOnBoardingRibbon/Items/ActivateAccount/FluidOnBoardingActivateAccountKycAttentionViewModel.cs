/*
 * Activate-account ribbon drawn in the negative accent color, with the close button and navigation
 * arrow shown. The commands, the title and State come from the shared base, and State stays
 * ActivateAccount for this variant too.
 */
namespace Mobile.ViewModels.FluidOnBoardingRibbon.Items.ActivateAccount
{
    using Core.Container.Attributes;
    using Mobile.ViewModels.FluidOnBoardingRibbon.Infrastructure;
    using Mobile.ViewModels.Kyc;

    [Export(InstanceKind.Isolated, typeof(IFluidOnBoardingActivateAccountKycAttentionViewModel))]
    public class FluidOnBoardingActivateAccountKycAttentionViewModel : FluidOnBoardingActivateAccountViewModelBase, IFluidOnBoardingActivateAccountKycAttentionViewModel
    {
        public FluidOnBoardingActivateAccountKycAttentionViewModel(
            IActivateAccountService activateAccountService,
            IUserForceHideFluidOnboardingRibbonService forceHideFluidOnboardingRibbonService)
            : base(activateAccountService, forceHideFluidOnboardingRibbonService)
        {
        }

        public FluidOnBoardingColor? Color => FluidOnBoardingColor.NegativeAccentColor;
        /// <summary>
        /// No custom color is supplied, only the accent Color.
        /// </summary>
        public string CustomColor => null;
        public bool IsCloseButtonVisible => true;
        public bool IsNavigationArrowVisible => true;
    }
}
