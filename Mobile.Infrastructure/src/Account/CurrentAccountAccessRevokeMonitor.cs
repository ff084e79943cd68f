/*
 * Detects that the account a user was last on has vanished from the linked accounts, and asks the
 * notification service to report the withdrawn access. For each logged-in user id it remembers the
 * current trader account seen at the last full check. The check runs once at construction and
 * again on every profile update, readiness change, or current-account change. The remembered
 * account is matched against AllLinkedAccounts by login, plant and environment.
 */
using Core.Container.Attributes;
using Core.Tools.Application.Instrumentation.Log;
using Mobile.Domain.Repositories.Account;
using Mobile.Domain.Account;
using Mobile.Domain.CId.Account;
using Mobile.Domain.Connection;
using Mobile.Domain.Extensions;
using Mobile.Domain.User;
using System;
using System.Collections.Generic;
using System.Linq;

namespace Mobile.Infrastructure.Account
{
    [Export(typeof(ICurrentAccountAccessRevokeMonitor))]
    public class CurrentAccountAccessRevokeMonitor : ICurrentAccountAccessRevokeMonitor, IDisposable
    {
        private static readonly ILogger _logger = LoggerFactory.GetClassLogger(nameof(CurrentAccountAccessRevokeMonitor));
        readonly IAccountsFromAllBrokersRepository _accountsFromAllBrokersRepository;
        readonly ICIdLoggedInUserService _cIdLoggedInUserService;
        readonly ICurrentTraderAccountProvider _currentTraderAccountProvider;
        /// <summary>
        /// Keyed by user id, with the current trader account from the last check that passed the
        /// guards. Entries are never removed, so after switching users and back, the check compares
        /// against that user's earlier account.
        /// </summary>
        readonly Dictionary<long, ICIdTraderAccount> _lastLoggedInTraderAccounts = new Dictionary<long, ICIdTraderAccount>();
        readonly ISharingAccountsNotificationService _sharingAccountsNotificationService;

        public CurrentAccountAccessRevokeMonitor(ICIdLoggedInUserService cIdLoggedInUserService,
                                                 ICurrentTraderAccountProvider currentTraderAccountProvider,
                                                 IAccountsFromAllBrokersRepository accountsFromAllBrokersRepository,
                                                 ISharingAccountsNotificationService sharingAccountsNotificationService)
        {
            _cIdLoggedInUserService = cIdLoggedInUserService;
            _currentTraderAccountProvider = currentTraderAccountProvider;
            _accountsFromAllBrokersRepository = accountsFromAllBrokersRepository;
            _sharingAccountsNotificationService = sharingAccountsNotificationService;

            _cIdLoggedInUserService.ProfileUpdated += ShowNotificationIfNeeded;
            _currentTraderAccountProvider.IsReadyChanged += ShowNotificationIfNeeded;
            _accountsFromAllBrokersRepository.IsReadyChanged += ShowNotificationIfNeeded;
            _currentTraderAccountProvider.CurrentTraderAccountChanged += ShowNotificationIfNeeded;
            ShowNotificationIfNeeded();
        }

        /// <summary>
        /// Matching uses three fields, not reference or account id. An account with the same login
        /// and plant but a different environment counts as revoked.
        /// </summary>
        private bool AccountWasRevoked(ICIdTraderAccount lastTraderAccount) =>
            !_accountsFromAllBrokersRepository.AllLinkedAccounts.Any(a => a.TraderLogin == lastTraderAccount.TraderLogin &&
                                                                          a.PlantId == lastTraderAccount.PlantId && a.Environment == lastTraderAccount.Environment);

        /// <summary>
        /// All four events share this handler. The early returns leave the map untouched, so the
        /// previous account is still compared once readiness returns.
        /// </summary>
        private void ShowNotificationIfNeeded()
        {
            if (_accountsFromAllBrokersRepository.IsNotReady() || _currentTraderAccountProvider.IsNotReady())
            {
                _logger.Info("Accounts or current account provider is not ready");
                return;
            }

            if (_cIdLoggedInUserService.LoggedInUser == null || _currentTraderAccountProvider.CurrentTraderAccount == null)
            {
                _logger.Info("User or current account is not ready");
                return;
            }

            var lastUserAccountKey = _cIdLoggedInUserService.LoggedInUser.UserId;
            // For a user's first check, TryGetValue leaves the value null, so nothing is reported
            // and the current account is only stored.
            _lastLoggedInTraderAccounts.TryGetValue(lastUserAccountKey, out var lastCurrentTraderAccount);
            // Example: user 7 was last on account A. A drops out of AllLinkedAccounts and the
            // current account becomes B. The check finds A missing, reports A, then stores B.
            if (lastCurrentTraderAccount != null && AccountWasRevoked(lastCurrentTraderAccount))
            {
                _sharingAccountsNotificationService.ShowNotificationAboutWithdrawnAccessIfNeeded(lastCurrentTraderAccount);
            }

            // Overwritten even after reporting, so the next check compares the new current account
            // and this class does not report the same revoked account again.
            _lastLoggedInTraderAccounts[lastUserAccountKey] = _currentTraderAccountProvider.CurrentTraderAccount;
        }

        public void Dispose()
        {
            _cIdLoggedInUserService.ProfileUpdated -= ShowNotificationIfNeeded;
            _currentTraderAccountProvider.IsReadyChanged -= ShowNotificationIfNeeded;
            _accountsFromAllBrokersRepository.IsReadyChanged -= ShowNotificationIfNeeded;
            _currentTraderAccountProvider.CurrentTraderAccountChanged -= ShowNotificationIfNeeded;
        }
    }
}
