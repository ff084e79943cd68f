/*
 * Shared behavior for the activate-account ribbons. Tapping runs the activate-account service, and
 * closing asks the force-hide service to hide the ribbon, which the force-hide value source turns
 * into its flag. Subclasses add only colors and button visibility.
 */
namespace Mobile.ViewModels.FluidOnBoardingRibbon.Items.ActivateAccount
{
    using System;
    using Core.Binding.Core;
    using Mobile.LocalizedStrings;
    using Mobile.ViewModels.Commands;
    using Mobile.ViewModels.FluidOnBoardingRibbon.Infrastructure;
    using Mobile.ViewModels.Kyc;

    public class FluidOnBoardingActivateAccountViewModelBase : IDisposable
    {
        private readonly IActivateAccountService _activateAccountService;

        protected FluidOnBoardingActivateAccountViewModelBase(
            IActivateAccountService activateAccountService,
            IUserForceHideFluidOnboardingRibbonService forceHideFluidOnboardingRibbonService)
        {
            _activateAccountService = activateAccountService;
            // The hide command forwards to ForceHideRibbon, which raises the user hide event.
            HideOnBoardingCommand = new MobileRelayCommand(forceHideFluidOnboardingRibbonService.ForceHideRibbon);
            TryToExecuteOnBoardingCommand = new MobileRelayCommand(TryToExecuteOnBoarding);
        }

        public IMobileCommand TryToExecuteOnBoardingCommand { get; }
        public IMobileCommand HideOnBoardingCommand { get; }
        public string Title => MobileStrings.FluidOnboardingRibbon_ActivateAccount;

        public FluidOnboardingRibbonState State => FluidOnboardingRibbonState.ActivateAccount;

        private void TryToExecuteOnBoarding()
        {
            _activateAccountService.ShowSubmittedDialogOrNavigate();
        }

        /// <summary>
        /// Both commands are created in this class, so both are disposed here.
        /// </summary>
        public void Dispose()
        {
            TryToExecuteOnBoardingCommand.Dispose();
            HideOnBoardingCommand.Dispose();
        }
    }
}
