/*
 * Decides whether to pop up a notice when access to a trader account is granted, withdrawn or
 * declined, and keeps track of the popups it has shown. Each public method applies its own checks:
 * broker suspension, the visibility calculator, whether the account is the current one, and the
 * sharing status from the detection service. Only when all of them pass does it call
 * ShowNotification, which creates the popup, shows it and records it. The list of open popups is
 * shared state: ShowNotification adds to it, the aggregator's Removed event takes entries out, and
 * sign-out closes and clears whatever is left. Dispose unhooks the two handlers that the
 * constructor subscribes.
 */
using System.Collections.Generic;
using Core.Container.Attributes;
using Core.Tools.Application.Instrumentation.Log;
using Core.Tools.Extensions;
using Mobile.Domain.Broker;
using Mobile.Domain.CId.Account;
using Mobile.Domain.Connection;
using Mobile.Domain.PopupNotifications;
using Mobile.LocalizedStrings;
using Mobile.Domain.Account;
using Mobile.Domain.User;
using Mobile.ViewModels.Notifications;

namespace Mobile.Infrastructure.Account
{
    [Export(InstanceKind.Singleton, typeof(ISharingAccountsNotificationService))]
    // ReSharper disable once ClassNeverInstantiated.Global // DI
    public class SharingAccountsNotificationService: ISharingAccountsNotificationService
    {
        private static readonly ILogger _logger = LoggerFactory.GetClassLogger();
        private readonly IBrokerIsSuspendedProvider _brokerIsSuspendedProvider;
        private readonly ICIdMainConnectionStatusProvider _cIdMainConnectionStatusProvider;
        private readonly ICurrentTraderAccountProvider _currentTraderAccountProvider;
        private readonly IHangingPopupNotificationFactory _hangingPopupNotificationFactory;

        /// <summary>
        /// Popups shown by this service that the aggregator has not yet reported as removed;
        /// ShowNotification, NotificationAggregatorOnRemoved and the sign-out handler all change
        /// it.
        /// </summary>
        private readonly List<IHangingPopupNotification> _hangingPopupNotifications;
        private readonly IMobileNotificationAggregator _notificationAggregator;
        private readonly ISharedAccountNotificationVisibilityCalculator _sharedAccountNotificationVisibilityCalculator;
        private readonly ISharingStatusDetectionService _sharingStatusDetectionService;

        public SharingAccountsNotificationService(IHangingPopupNotificationFactory hangingPopupNotificationFactory,
            ISharingStatusDetectionService sharingStatusDetectionService,
            ISharedAccountNotificationVisibilityCalculator sharedAccountNotificationVisibilityCalculator,
            IMobileNotificationAggregator notificationAggregator,
            ICIdMainConnectionStatusProvider cIdMainConnectionStatusProvider,
            ICurrentTraderAccountProvider currentTraderAccountProvider,
            IBrokerIsSuspendedProvider brokerIsSuspendedProvider)
        {
            _hangingPopupNotificationFactory = hangingPopupNotificationFactory;
            _sharingStatusDetectionService = sharingStatusDetectionService;
            _sharedAccountNotificationVisibilityCalculator = sharedAccountNotificationVisibilityCalculator;
            _notificationAggregator = notificationAggregator;
            _cIdMainConnectionStatusProvider = cIdMainConnectionStatusProvider;
            _currentTraderAccountProvider = currentTraderAccountProvider;
            _brokerIsSuspendedProvider = brokerIsSuspendedProvider;
            _hangingPopupNotifications = new List<IHangingPopupNotification>();

            // These two subscriptions keep the list current; without Removed, the list would keep
            // popups the aggregator has already dropped, and sign-out would call Close on them.
            _notificationAggregator.Removed += NotificationAggregatorOnRemoved;
            _cIdMainConnectionStatusProvider.SignedOut += OnCIdMainConnectionStatusProviderSignedOut;
        }

        public void ShowNotificationAboutGrantedAccessIfNeeded(ICIdTraderAccount account)
        {
            // Of the three public methods, only the granted path checks for a suspended broker,
            // and it does so before the visibility check, so such an account never reaches the
            // status lookup.
            if (_brokerIsSuspendedProvider.IsSuspended(account.BrokerName))
            {
                _logger.Info("Notification about account granted access is not shown because broker is suspended");
                return;
            }
            if (!_sharedAccountNotificationVisibilityCalculator.ShouldShow(account))
            {
                _logger.Info("Notification about account granted access is not shown");
                return;
            }
            var status = _sharingStatusDetectionService.GetStatus(account);
            _logger.Info("'Granted' Access Notification with status {0} showing", status);
            // CurrentTraderHasAccessToAccount gets the shared-with-you text, and Common gets the
            // granted-access text. With no default branch, any other status, such as
            // AccountIsSharedWithCurrentTrader, shows nothing.
            switch (status)
            {
                case AccountSharingStatus.CurrentTraderHasAccessToAccount:
                    ShowNotification(MobileStrings.AccessTo_0_HasBeenSharedWithYou.Format(account.TraderLogin));
                    break;
                case AccountSharingStatus.Common:
                    // A Common account with a ParentAccountId is treated as a sub account and gets
                    // no popup; only top-level accounts are announced.
                    if (account.ParentAccountId.HasValue)
                    {
                        _logger.Info("Notification about account granted access is not shown because it is sub account");
                        return;
                    }
                    ShowNotification(MobileStrings.YouHaveBeenGrantedAccessTo_0.Format(account.TraderLogin));
                    break;
            }
        }

        public void ShowNotificationAboutWithdrawnAccessIfNeeded(ICIdTraderAccount account)
        {
            if (!_sharedAccountNotificationVisibilityCalculator.ShouldShow(account))
            {
                _logger.Info("Notification about account withdrawn access is not shown");
                return;
            }
            // Both operands are interface-typed, so this is a reference comparison: the same
            // account object that is current gets no withdrawal notice.
            if (_currentTraderAccountProvider.CurrentTraderAccount == account)
            {
                _logger.Info("Notification about account withdrawn access is not shown because it is current account");
                return;
            }
            var status = _sharingStatusDetectionService.GetStatus(account);
            _logger.Info("'Withdrawn' Access Notification with status {0} showing", status);
            // CurrentTraderHasAccessToAccount gets the longer text, which asks the user to contact
            // the owner. AccountIsSharedWithCurrentTrader and Common share the short text, and any
            // other status shows nothing.
            switch (status)
            {
                case AccountSharingStatus.CurrentTraderHasAccessToAccount:
                    ShowNotification(string.Format(MobileStrings.YourAccessRightsToAccount_0_HaveBeenWithdrawnPleaseContactAccountOwnerForMoreInformation, account.TraderLogin));
                    break;
                case AccountSharingStatus.AccountIsSharedWithCurrentTrader:
                case AccountSharingStatus.Common:
                    ShowNotification(string.Format(MobileStrings.YourAccessRightsToAccount_0_HaveBeenWithdrawn, account.TraderLogin));
                    break;
            }
        }

        public void ShowNotificationAboutDecliningAccessIfNeeded(ICIdTraderAccount oldAccount, ICIdTraderAccount updatedAccount)
        {
            // The notice is suppressed only when both snapshots are hidden by the calculator; if
            // either one passes, the status check below decides.
            if (!_sharedAccountNotificationVisibilityCalculator.ShouldShow(oldAccount) && !_sharedAccountNotificationVisibilityCalculator.ShouldShow(updatedAccount))
            {
                _logger.Info("Notification about account declining access is not shown");
                return;
            }
            var oldStatus = _sharingStatusDetectionService.GetStatus(oldAccount);
            var updatedStatus = _sharingStatusDetectionService.GetStatus(updatedAccount);
            // Only the transition from AccountIsSharedWithCurrentTrader (old) to Common (updated)
            // shows a notice; for example, Common to Common, or AccountIsSharedWithCurrentTrader
            // to itself, both return here.
            if (updatedStatus != AccountSharingStatus.Common || oldStatus != AccountSharingStatus.AccountIsSharedWithCurrentTrader)
            {
                _logger.Info("Notification about account declining access is not shown because status is not correct");
                return;
            }
            _logger.Info("'Declined' Access Notification showing");
            // The login in the text comes from the updated snapshot, not the old one.
            ShowNotification(string.Format(MobileStrings.TheManagerOfAccount_0_HasDeclinedHisAccessToYourAccount, updatedAccount.TraderLogin));
        }

        private void OnCIdMainConnectionStatusProviderSignedOut()
        {
            // Iterates over a snapshot, so the loop still works if closing a popup leads
            // NotificationAggregatorOnRemoved to remove it from the list; Clear then drops any
            // that remain.
            foreach (var popupNotification in _hangingPopupNotifications.ToArray())
            {
                popupNotification.Close();
            }
            _hangingPopupNotifications.Clear();
        }

        private void NotificationAggregatorOnRemoved(IPopupNotification notification)
        {
            // Only hanging popups are ever added to the list, so other notification types are
            // ignored here.
            if (notification is IHangingPopupNotification hangingPopupNotification)
            {
                _hangingPopupNotifications.Remove(hangingPopupNotification);
            }
        }

        private void ShowNotification(string description)
        {
            // Every popup from this service uses the MobileStrings.Info title; it is recorded only
            // after Show returns.
            var hangingPopupNotification = _hangingPopupNotificationFactory.CreateInformation(MobileStrings.Info, description);
            hangingPopupNotification.Show();
            _hangingPopupNotifications.Add(hangingPopupNotification);
        }

        public void Dispose()
        {
            _notificationAggregator.Removed -= NotificationAggregatorOnRemoved;
            _cIdMainConnectionStatusProvider.SignedOut -= OnCIdMainConnectionStatusProviderSignedOut;
        }
    }
}
