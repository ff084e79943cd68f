/*
 * Shows a fixed "switch to live" onboarding ribbon item with a constant title, state and accent
 * color, and with both the close button and the navigation arrow visible. Its main command records
 * an analytics click event and then asks the switch service to attempt the switch to a live
 * account. The hide command goes to the shared force-hide service. The class holds no event
 * subscriptions, so Dispose only disposes the two commands.
 */
using Core.Binding;
using Core.Binding.Core;
using Core.Container.Attributes;
using Mobile.Domain.Analytic;
using Mobile.Domain.Analytic.Events.Account;
using Mobile.ViewModels.Commands;
using Mobile.ViewModels.FluidOnBoardingRibbon.Infrastructure;
using Mobile.ViewModels.Services.Accounts;

namespace Mobile.ViewModels.FluidOnBoardingRibbon.Items.SwitchToLiveAccount
{
	[Export(InstanceKind.PerResolveRoot, typeof(IFluidOnBoardingSwitchToLiveAccountViewModel))]
	public class FluidOnBoardingSwitchToLiveAccountViewModel : IFluidOnBoardingSwitchToLiveAccountViewModel
	{
		private readonly IAnalyticService _analyticService;
		private readonly ISwitchToLiveAccountService _switchToLiveAccountService;

		public FluidOnBoardingSwitchToLiveAccountViewModel(ISwitchToLiveAccountService switchToLiveAccountService,
			IUserForceHideFluidOnboardingRibbonService forceHideFluidOnboardingRibbonService,
			IAnalyticService analyticService)
		{
			_switchToLiveAccountService = switchToLiveAccountService;
			_analyticService = analyticService;

			HideOnBoardingCommand = new MobileRelayCommand(forceHideFluidOnboardingRibbonService.ForceHideRibbon);
			// No can-execute predicate is given, so enabling does not depend on any state held by
			// this view model.
			TryToExecuteOnBoardingCommand = new MobileRelayCommand(TrySwitchToLive);
		}

		public IMobileCommand TryToExecuteOnBoardingCommand { get; }
		public IMobileCommand HideOnBoardingCommand { get; }

		public string Title => Mobile.LocalizedStrings.MobileStrings.SwitchToLive;
		public FluidOnboardingRibbonState State => FluidOnboardingRibbonState.SwitchToLiveAccount;
		public FluidOnBoardingColor? Color => FluidOnBoardingColor.PositiveAccentColor;
		public string CustomColor => null;
		public bool IsCloseButtonVisible => true;
		public bool IsNavigationArrowVisible => true;

		private void TrySwitchToLive()
		{
			// The event is tracked before the switch attempt, so every click is counted whatever
			// TryToSwitchToLive then does.
			_analyticService.Track(new SwitchToLiveRibbonClickedAnalyticEvent());
			_switchToLiveAccountService.TryToSwitchToLive();
		}

		public void Dispose()
		{
			TryToExecuteOnBoardingCommand.Dispose();
			HideOnBoardingCommand.Dispose();
		}
	}
}
