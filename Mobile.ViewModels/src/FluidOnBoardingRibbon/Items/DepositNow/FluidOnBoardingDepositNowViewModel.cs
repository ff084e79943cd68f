/*
 * Shows a fixed "deposit now" onboarding ribbon item with a constant title, state and accent
 * color, and with both the close button and the navigation arrow visible. Its main command opens
 * the funds management app on the Deposits tab. That command is enabled only while the current
 * broker configuration has funds management turned on, and it is re-checked whenever the
 * repository reports a configuration change. The hide command goes straight to the shared
 * force-hide service. Dispose removes the repository subscription and then disposes both commands.
 */
using Core.Binding;
using Core.Binding.Core;
using Core.Container.Attributes;
using Core.Tools.Cancellation;
using Mobile.Domain.Parameters;
using Mobile.Domain.Services.App;
using Mobile.LocalizedStrings;
using Mobile.ViewModels.Apps.FundsManagementApp;
using Mobile.ViewModels.Commands;
using Mobile.ViewModels.FluidOnBoardingRibbon.Infrastructure;
using Mobile.ViewModels.Services.Navigation;

namespace Mobile.ViewModels.FluidOnBoardingRibbon.Items.DepositNow
{
	[Export(InstanceKind.PerResolveRoot, typeof(IFluidOnBoardingDepositNowViewModel))]
	public sealed class FluidOnBoardingDepositNowViewModel : IFluidOnBoardingDepositNowViewModel
	{
		private readonly IBrokerConfigurationRepository _brokerConfigurationRepository;
		private readonly IMultiAppNavigationService _multiAppNavigationService;

		public FluidOnBoardingDepositNowViewModel(
			IBrokerConfigurationRepository brokerConfigurationRepository,
			IMultiAppNavigationService multiAppNavigationService,
			IUserForceHideFluidOnboardingRibbonService userForceHideFluidOnboardingRibbonService)
		{
			_multiAppNavigationService = multiAppNavigationService;
			_brokerConfigurationRepository = brokerConfigurationRepository;

			// Hiding is delegated directly to the force-hide service, and the service is not
			// stored in a field because nothing else here uses it.
			HideOnBoardingCommand = new MobileRelayCommand(userForceHideFluidOnboardingRibbonService.ForceHideRibbon);
			// CanDeposit is the can-execute predicate, and OnCurrentBrokerConfigurationChanged
			// asks the command to re-run it.
			TryToExecuteOnBoardingCommand = new MobileRelayCommand(Deposit, CanDeposit);

			// The repository holds a reference to this instance through this handler until Dispose
			// removes it.
			_brokerConfigurationRepository.CurrentBrokerConfigurationChanged += OnCurrentBrokerConfigurationChanged;
		}

		public IMobileCommand TryToExecuteOnBoardingCommand { get; }
		public IMobileCommand HideOnBoardingCommand { get; }

		public string Title => MobileStrings.FluidOnboardingRibbon_DepositNowToStartTrading;
		public FluidOnboardingRibbonState State => FluidOnboardingRibbonState.DepositNow;
		public FluidOnBoardingColor? Color => FluidOnBoardingColor.PositiveAccentColor;
		public string CustomColor => null;
		public bool IsCloseButtonVisible => true;
		public bool IsNavigationArrowVisible => true;

		private void OnCurrentBrokerConfigurationChanged()
		{
			// Lets the bound view enable or disable the action when the broker configuration
			// switches funds management on or off.
			TryToExecuteOnBoardingCommand.RaiseCanExecuteChanged();
		}

		private void Deposit()
		{
			// Opens funds management with the Deposits tab preselected, and
			// PublicCancellationToken.None means the navigation is not tied to this view model's
			// lifetime.
			_multiAppNavigationService.NavigateTo(AppKind.FundsManagement,
				new FundsManagementViewModelParameters
				{
					DesiredTabKind = FundsManagementTabKind.Deposits
				}, PublicCancellationToken.None);
		}

		private bool CanDeposit()
		{
			// Reads the current configuration on every call instead of caching it, so the result
			// follows the latest configuration.
			return _brokerConfigurationRepository.CurrentBrokerConfiguration.IsFundsManagementEnabled;
		}

		public void Dispose()
		{
			// Unsubscribes before disposing the commands, so a later configuration change cannot
			// raise CanExecuteChanged on a disposed command.
			_brokerConfigurationRepository.CurrentBrokerConfigurationChanged -= OnCurrentBrokerConfigurationChanged;
			TryToExecuteOnBoardingCommand.Dispose();
			HideOnBoardingCommand.Dispose();
		}
	}
}
