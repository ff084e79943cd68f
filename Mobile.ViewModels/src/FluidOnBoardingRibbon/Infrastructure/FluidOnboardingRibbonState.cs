/*
 * Enumerates the kinds of ribbon an onboarding item can represent; None is the enum's default
 * value, zero.
 */
namespace Mobile.ViewModels.FluidOnBoardingRibbon.Infrastructure
{
    public enum FluidOnboardingRibbonState
    {
        None,
        SwitchToLiveAccount,
        ActivateAccount,
        ActivateAccountKycAttention,
        DepositNow,
        RibbonRuleFromUserProfile,
        RibbonRuleFromProtoCIDGetInAppRibbonRes,
        RibbonAppleHiddenAccountUsedIssue
    }
}
