/*
 * Decides whether to show the blocking broker-suspended notification. The constructor subscribes
 * one check to four change events: accounts ready, current account changed, suspension data
 * changed and broker configuration set changed. It also runs the check once, so the check repeats
 * whenever any input changes. Each run stops early unless the build is not of the Broker kind, the
 * current broker is suspended and the dynamic configuration has arrived. StandAlone builds then
 * show the notification at once, while Mobile builds wait for the account list and show it only
 * when no way out remains. Dispose removes the four subscriptions.
 */
using System;
using System.Linq;
using Core.BrokerConfiguration;
using Core.Container.Attributes;
using Core.Mapper.Attributes;
using Core.Tools.Application.Instrumentation.Log;
using Mobile.Domain.Application.Configuration;
using Mobile.Domain.Broker;
using Mobile.Domain.Extensions;
using Mobile.Domain.CId.Account;
using Mobile.Domain.Parameters;
using Mobile.Domain.Repositories.Account;
using Mobile.Domain.User;
using Mobile.ViewModels.Dialogs.BrokerIsSuspendedMessageBox;

namespace Mobile.ViewModels.Monitors
{
    [Export(InstanceKind.SingleInstancePerApplication, typeof(IShowBrokerIsSuspendedNotificationMonitor))]
    public class ShowBrokerIsSuspendedNotificationMonitor : IShowBrokerIsSuspendedNotificationMonitor
    {
        private static readonly ILogger _logger = LoggerFactory.GetClassLogger(nameof(ShowBrokerIsSuspendedNotificationMonitor));

        private readonly IAvailableTradingAccountsRepository _availableTradingAccountsRepository;
        private readonly IBrokerConfigurationRepository _brokerConfigurationRepository;
        private readonly IBrokerIsSuspendedNotificationService _brokerIsSuspendedNotificationService;
        private readonly IBrokerIsSuspendedProvider _brokerIsSuspendedProvider;
        private readonly IBuildConfiguration _buildConfiguration;
        private readonly ICurrentTraderAccountProvider _currentTraderAccountProvider;

        public ShowBrokerIsSuspendedNotificationMonitor(
            IBuildConfiguration buildConfiguration, IBrokerIsSuspendedProvider brokerIsSuspendedProvider,
            IBrokerConfigurationRepository brokerConfigurationRepository, ICurrentTraderAccountProvider currentTraderAccountProvider,
            IAvailableTradingAccountsRepository availableTradingAccountsRepository, IBrokerIsSuspendedNotificationService brokerIsSuspendedNotificationService)
        {
            _buildConfiguration = buildConfiguration;
            _brokerIsSuspendedProvider = brokerIsSuspendedProvider;
            _brokerConfigurationRepository = brokerConfigurationRepository;
            _currentTraderAccountProvider = currentTraderAccountProvider;
            _availableTradingAccountsRepository = availableTradingAccountsRepository;
            _brokerIsSuspendedNotificationService = brokerIsSuspendedNotificationService;

            _availableTradingAccountsRepository.Ready += ShowDialogIfNeeded;
            _currentTraderAccountProvider.CurrentTraderAccountChanged += ShowDialogIfNeeded;
            _brokerIsSuspendedProvider.Changed += ShowDialogIfNeeded;
            _brokerConfigurationRepository.SetChanged += ShowDialogIfNeeded;

            // The initial call covers the case where every input is already available before any
            // event fires.
            ShowDialogIfNeeded();
        }

        private void ShowDialogIfNeeded()
        {
            if (_buildConfiguration.CrossBrokerType == CrossBrokerType.Broker) // No need to throttle, since broker configuration is hardcoded
            {
                return;
            }

            // Both conditions must hold, so a suspended flag is ignored until the dynamic
            // configuration is received; the next SetChanged event runs the check again.
            if (!_brokerConfigurationRepository.CurrentBrokerConfiguration.IsSuspended || !_brokerConfigurationRepository.IsDynamicConfigurationReceived)
            {
                return;
            }

            _logger.Info("Current broker is suspended. Show error message");

            if (_buildConfiguration.CrossBrokerType == CrossBrokerType.StandAlone) // In this case we have only the current account, so no need for checking accounts
            {
                _logger.Error("Current broker is suspended.");
                _brokerIsSuspendedNotificationService.ShowAndStopNavigation();
                return;
            }

            // Returning here loses nothing, because the Ready event runs this check again once the
            // accounts are in.
            if (_availableTradingAccountsRepository.IsNotReady()) // Wait for all accounts to be fetched
            {
                return;
            }

            // Any cross-broker type other than StandAlone and Mobile ends here without a dialog;
            // for Mobile the dialog is skipped when the user can switch to an account at a working
            // broker or create a new account.
            if (_buildConfiguration.CrossBrokerType != CrossBrokerType.Mobile || CanLoginToAnotherAccountOrCreateNewAccount())
            {
                return;
            }

            _logger.Error("Current broker is suspended and we can't login to another account or create new account.");
            _brokerIsSuspendedNotificationService.ShowAndStopNavigation();
        }

        /// <summary>
        /// Both checks run before they are combined. Example: all accounts are at broker X, X is
        /// suspended, and the build's own broker name is also suspended; this gives false and
        /// false, so the dialog is shown.
        /// </summary>
        private bool CanLoginToAnotherAccountOrCreateNewAccount()
        {
            var canLoginToAnotherAccount = CanLoginToAnotherAccount();
            var canAutoCreateNewAccount = CanAutoCreateNewAccount();
            return canLoginToAnotherAccount || canAutoCreateNewAccount;
        }

        private bool CanLoginToAnotherAccount()
        {
            // True if at least one account's broker is not suspended; an empty account list gives
            // false, which leaves the decision to the create-new check.
            return _availableTradingAccountsRepository.Accounts.Any(account => !_brokerIsSuspendedProvider.IsSuspended(account.BrokerName));
        }

        private bool CanAutoCreateNewAccount() => !_brokerIsSuspendedProvider.IsSuspended(_buildConfiguration.OriginalImmutableSimplifiedName);

        #region IDisposable

        public void Dispose()
        {
            // These must mirror the four subscriptions in the constructor so that this instance
            // stops reacting after disposal.
            _availableTradingAccountsRepository.Ready -= ShowDialogIfNeeded;
            _brokerIsSuspendedProvider.Changed -= ShowDialogIfNeeded;
            _brokerConfigurationRepository.SetChanged -= ShowDialogIfNeeded;
            _currentTraderAccountProvider.CurrentTraderAccountChanged -= ShowDialogIfNeeded;
        }

        #endregion
    }
}
