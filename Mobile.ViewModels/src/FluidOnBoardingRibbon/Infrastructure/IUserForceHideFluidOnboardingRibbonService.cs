/*
 * Single entry point for the user force-hiding the onboarding ribbon.
 */
namespace Mobile.ViewModels.FluidOnBoardingRibbon.Infrastructure
{
    public interface IUserForceHideFluidOnboardingRibbonService
    {
        void ForceHideRibbon();
    }
}
