/*
 * Reacts to not-enough-balance events by offering to open the funds operation tab. The constructor
 * subscribes to the event source and creates a value source for whether the current account allows
 * funds management. Each event shows an OK/Cancel dialog, but only when both the broker
 * configuration and the current account allow funds management. A positive answer navigates to the
 * FundsManagement app on the FundsOperation tab. A flag drops events while a dialog is already
 * being handled, so only one dialog is shown at a time.
 */
using System;
using System.Threading.Tasks;
using Core.Container.Attributes;
using Core.Tools.Cancellation;
using Mobile.Domain.Parameters;
using Mobile.Domain.Services;
using Mobile.Domain.Services.App;
using Mobile.Infrastructure.Trading;
using Mobile.LocalizedStrings;
using Mobile.ViewModels.Accounts;
using Mobile.ViewModels.Apps.FundsManagementApp;
using Mobile.ViewModels.Services.Dialogs;
using Mobile.ViewModels.Services.Navigation;

namespace Mobile.Infrastructure.Services
{
    using Core.Container;

    [Export(InstanceKind.SingleInstancePerApplication, typeof(INotEnoughMoneyDialogService))]
    public sealed class NotEnoughMoneyDialogService : INotEnoughMoneyDialogService
    {
        private readonly IBrokerConfigurationRepository _brokerConfigurationRepository;
        private readonly ICurrentAccountFundsManagementEnabledValueSource _currentAccountFundsManagementEnabledValueSource;
        private readonly IDialogService _dialogService;
        private readonly IMultiAppNavigationService _multiAppNavigationService;
        private readonly INotEnoughBalanceEventSource _notEnoughBalanceEventsSource;
        /// <summary>
        /// Volatile because the flag is read and written around awaits in an async void handler.
        /// </summary>
        private volatile bool _isDialogInProgress;

        public NotEnoughMoneyDialogService(INotEnoughBalanceEventSource notEnoughBalanceEventsSource,
            IDialogService dialogService,
            IMultiAppNavigationService multiAppNavigationService,
            IBrokerConfigurationRepository brokerConfigurationRepository,
            IFactory<FundsManagementTabKind, ICurrentAccountFundsManagementEnabledValueSource>
                currentAccountFundsManagementEnabledValueSourceFactory)
        {
            _notEnoughBalanceEventsSource = notEnoughBalanceEventsSource;
            _dialogService = dialogService;
            _multiAppNavigationService = multiAppNavigationService;
            _brokerConfigurationRepository = brokerConfigurationRepository;
            _currentAccountFundsManagementEnabledValueSource =
                currentAccountFundsManagementEnabledValueSourceFactory.Create(FundsManagementTabKind.FundsOperation);
            _notEnoughBalanceEventsSource.NotEnoughBalance += OnNotEnoughBalance;
        }

        /// <summary>
        /// Events arriving while the flag is set are ignored, not queued. The flag is cleared in
        /// finally, so the next event is handled even after a failure.
        /// </summary>
        private async void OnNotEnoughBalance()
        {
            if (_isDialogInProgress)
            {
                return;
            }

            _isDialogInProgress = true;
            // The handler is async void, so any exception escaping here would have no awaiting
            // caller. The catch below ends it instead.
            try
            {
                await ShowDialogIfNeeded();
            }
            catch (Exception)
            {
                // A failed dialog or navigation ends handling of this event. The next event may show a dialog again.
            }
            finally
            {
                _isDialogInProgress = false;
            }
        }

        private async Task ShowDialogIfNeeded()
        {
            if (!CanShowDialog())
            {
                return;
            }

            var result = await _dialogService.ShowDialogAsync(MobileStrings.NotEnoughMoneyDialogService_DialogTitle, MobileStrings.NotEnoughMoneyDialogService_DialogMessage,
                MobileStrings.OK, MobileStrings.Cancel);
            // Cancel, or any unsuccessful result, ends handling without navigating.
            if (!result.SucceededWith(DialogButton.Positive))
            {
                return;
            }

            // The navigation is not cancellable, and it also asks for the view to be expanded on a
            // fullscreen chart.
            await _multiAppNavigationService.NavigateTo(AppKind.FundsManagement, new FundsManagementViewModelParameters
            {
                DesiredTabKind = FundsManagementTabKind.FundsOperation,
                NeedsToBeExpandedOnFullscreenChart = true
            }, PublicCancellationToken.None);
        }

        private bool CanShowDialog()
        {
            // Both checks are needed. The broker-wide setting alone does not show the dialog when
            // the current account has funds management disabled.
            return _brokerConfigurationRepository.CurrentBrokerConfiguration.IsFundsManagementEnabled &&
                   _currentAccountFundsManagementEnabledValueSource.Value;
        }

        public void Dispose()
        {
            _notEnoughBalanceEventsSource.NotEnoughBalance -= OnNotEnoughBalance;
            // The value source was created by this class from the factory, so it is disposed here.
            _currentAccountFundsManagementEnabledValueSource.Dispose();
        }
    }
}
