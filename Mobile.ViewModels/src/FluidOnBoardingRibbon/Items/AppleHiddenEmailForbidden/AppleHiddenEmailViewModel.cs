/*
 * Ribbon shown when an Apple hidden email is in use. Tapping navigates to the Apple hidden email
 * page, and the ribbon offers no way for the user to dismiss it.
 */
namespace Mobile.ViewModels.FluidOnBoardingRibbon.Items.AppleHiddenEmailForbidden
{
    using Core.Binding.Core;
    using Core.Container.Attributes;
    using Mobile.Domain.Parameters;
    using Mobile.ViewModels.AppleHiddenEmailPage;
    using Mobile.ViewModels.Commands.Navigation;
    using Mobile.ViewModels.FluidOnBoardingRibbon.Infrastructure;
    using Mobile.ViewModels.Services.Navigation;
    using MobileStrings = Mobile.LocalizedStrings.MobileStrings;

    [Export(InstanceKind.Isolated, typeof(IAppleHiddenEmailViewModel))]
    public sealed class AppleHiddenEmailViewModel : IAppleHiddenEmailViewModel
    {
        public AppleHiddenEmailViewModel(
            IBrokerConfigurationRepository brokerConfigurationRepository,
            IMultiAppNavigationService multiAppNavigationService,
            INavigationCommandFactory navigationCommandFactory,
            IUserForceHideFluidOnboardingRibbonService userForceHideFluidOnboardingRibbonService)
        {
            // Builds the navigation command for the page view model type, with null as the second
            // argument.
            TryToExecuteOnBoardingCommand = navigationCommandFactory
                .Create(typeof(AppleHiddenEmailPageViewModel), null);
        }

        public IMobileCommand TryToExecuteOnBoardingCommand { get; }
        /// <summary>
        /// No hide command is created, which matches the close button being hidden.
        /// </summary>
        public IMobileCommand HideOnBoardingCommand { get; } = null;
        public string Title => MobileStrings.HiddenEmailRibbonText;

        public FluidOnboardingRibbonState State =>
            FluidOnboardingRibbonState.RibbonAppleHiddenAccountUsedIssue;

        public FluidOnBoardingColor? Color => FluidOnBoardingColor.NegativeAccentColor;
        public string CustomColor => null;
        public bool IsCloseButtonVisible => false;
        public bool IsNavigationArrowVisible => true;

        /// <summary>
        /// Only the tap command is disposed, since the hide command is null.
        /// </summary>
        public void Dispose()
        {
            TryToExecuteOnBoardingCommand.Dispose();
        }
    }
}
