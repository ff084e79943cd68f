/*
 * Polls the visible linked accounts while any is marked temporarily unavailable. Each round it
 * waits, asks the all-brokers repository to refresh accounts, then rereads both status flags. The
 * loop runs inside one singular async operation, created in the constructor and started there and
 * on each LoggedIn event, but only when the logged-in user id differs from the last one seen.
 * While polling, if some account is available and the last logged-in account (matched by login and
 * broker name) is unavailable, it shows one message box per run and then logs into the first
 * available account. Dispose unsubscribes from LoggedIn and disposes the operation.
 */
using System;
using System.Linq;
using System.Threading.Tasks;
using Core.Container.Attributes;
using Core.Tools.Application.Instrumentation.Log;
using Core.Tools.Cancellation;
using Core.Tools.Extensions;
using Mobile.Domain.Async;
using Mobile.Domain.CId.Account;
using Mobile.Domain.Connection;
using Mobile.Domain.Extensions;
using Mobile.Domain.Repositories.Account;
using Mobile.Domain.Account.TemporaryUnavailable;
using Mobile.LocalizedStrings;
using Mobile.ViewModels.Services;
using Mobile.ViewModels.Services.Dialogs;

namespace Mobile.Infrastructure.Account.TemporaryUnavailable
{
    [Export(typeof(ITemporaryUnavailableAccountsMonitor))]
    public class TemporaryUnavailableAccountsMonitor : ITemporaryUnavailableAccountsMonitor, IDisposable
    {
        /// <summary>
        /// Wait between rounds when at least one account is available; ShortTimeout applies when
        /// none is, so with every account unavailable the check repeats about every 5 seconds plus
        /// refresh time.
        /// </summary>
        public static readonly TimeSpan LongTimeout = 60.Seconds();
        public static readonly TimeSpan ShortTimeout = 5.Seconds();

        private readonly IAccountsFromAllBrokersRepository _accountsFromAllBrokersRepository;
        private readonly ICIdMainConnectionStatusProvider _cIdMainConnectionStatusProvider;
        private readonly IConnectionManager _connectionManager;
        private readonly IDelayService _delayService;
        private readonly IDialogService _dialogService;
        private readonly ILastLoggedInUserInformationService _lastLoggedInUserInformationService;
        private readonly ISingularAsyncOperation _singularAsyncOperation;
        private readonly IVisibleLinkedAccountRepository _visibleLinkedAccountRepository;
        /// <summary>
        /// Limits the message box to at most once per run of the polling loop.
        /// </summary>
        private bool _dialogWasShown;
        private static readonly ILogger _logger = LoggerFactory.GetClassLogger("TemporaryUnavailableAccountsMonitor");
        /// <summary>
        /// User id the operation was last started for; it starts as null, so if no user is logged
        /// in at construction the null-to-null comparison skips the start.
        /// </summary>
        private long? _userId;

        public TemporaryUnavailableAccountsMonitor(
            IDelayService delayService,
            IDialogService dialogService,
            IConnectionManager connectionManager,
            ISingularAsyncOperationFactory singularAsyncOperationFactory,
            IVisibleLinkedAccountRepository visibleLinkedAccountRepository,
            ICIdMainConnectionStatusProvider cIdMainConnectionStatusProvider,
            IAccountsFromAllBrokersRepository accountsFromAllBrokersRepository,
            ILastLoggedInUserInformationService lastLoggedInUserInformationService)
        {
            _delayService = delayService;
            _dialogService = dialogService;
            _connectionManager = connectionManager;
            _visibleLinkedAccountRepository = visibleLinkedAccountRepository;
            _cIdMainConnectionStatusProvider = cIdMainConnectionStatusProvider;
            _accountsFromAllBrokersRepository = accountsFromAllBrokersRepository;
            _lastLoggedInUserInformationService = lastLoggedInUserInformationService;
            // Created before the subscription and the first start call, since both go through this
            // operation.
            _singularAsyncOperation = singularAsyncOperationFactory.Create("TemporaryUnavailableAccountsMonitor", WaitForAllAccountsBecomeAvailableAsync);
            _cIdMainConnectionStatusProvider.LoggedIn += OnPellaroLoggedIn;
            // Checks the current user right away instead of waiting for the next LoggedIn event.
            StartOperationWhenNewUserLoggedIn();
        }

        private void OnPellaroLoggedIn(CIdLoggedInEventArgs a) => StartOperationWhenNewUserLoggedIn();

        private void StartOperationWhenNewUserLoggedIn()
        {
            var userId = _cIdMainConnectionStatusProvider.LoggedInUser?.UserId;
            // Same id, including null against null, means no start, so repeated LoggedIn events
            // for one user don't launch a new run.
            if (userId == _userId)
                return;
            _userId = userId;
            _singularAsyncOperation.Start();
        }

        private async Task WaitForAllAccountsBecomeAvailableAsync(IPublicCancellationToken publicCancellationToken)
        {
            // Cleared at the start of every run, so a run for a different user may show the box
            // again.
            _dialogWasShown = false;
            var (availableAccountsExists, hasUnavailableAccounts) = await GetAccountsStatuses(publicCancellationToken);
            // An empty account list yields false for both flags and ends here, the same as a list
            // with no unavailable accounts.
            if (!hasUnavailableAccounts)
            {
                _logger.Info("No unavailable accounts found");
                return;
            }

            while (hasUnavailableAccounts)
            {
                _logger.Info("Unavailable accounts found");
                // Not awaited, since ShowDialogIfNeeded returns void: the loop keeps polling while
                // the box is open, and later rounds call it again but return at the flag.
                ShowDialogIfNeeded(availableAccountsExists, publicCancellationToken);
                // Example: two accounts with one unavailable gives (true, true) and a 60 second
                // wait; one account that is unavailable gives (false, true) and 5 seconds.
                var delay = availableAccountsExists ? LongTimeout : ShortTimeout;
                await _delayService.Delay(delay, publicCancellationToken);
                _logger.Info("Unavailable accounts found. Waiting availability.");
                // Refresh is requested before rereading, so the next check can reflect the
                // refreshed account data.
                await _accountsFromAllBrokersRepository.RequestsAccountsUpdatingAsync(publicCancellationToken);
                (availableAccountsExists, hasUnavailableAccounts) = await GetAccountsStatuses(publicCancellationToken);
            }
        }

        private async Task<(bool hasAvalilableAccounts, bool hasUnavailableAccounts)> GetAccountsStatuses(IPublicCancellationToken publicCancellationToken)
        {
            // Awaits repository readiness before reading Accounts; LoginToFirstAvailableAccount
            // does the same before picking an account.
            await _visibleLinkedAccountRepository.ReadyAsync(publicCancellationToken);
            // Both flags can be true at once; each scans the whole list separately.
            var availableAccountsExists = _visibleLinkedAccountRepository.Accounts.Any(a => !a.TemporaryUnavailable);
            var hasUnavailableAccounts = _visibleLinkedAccountRepository.Accounts.Any(a => a.TemporaryUnavailable);
            return (availableAccountsExists, hasUnavailableAccounts);
        }

        /// <summary>
        /// Shows the box only when it hasn't been shown this run, some account is available, and
        /// the last logged-in account is found among visible accounts and is unavailable.
        /// </summary>
        private async void ShowDialogIfNeeded(bool availableAccountsExists, IPublicCancellationToken publicCancellationToken)
        {
            if (_dialogWasShown)
                return;
            if (!availableAccountsExists)
                return;
            var account = TryToGetLastLoggedInAccount();
            if (account == null || !account.TemporaryUnavailable)
                return;
            // Set before the await so calls from later loop rounds, made while the box is still
            // open, return at the first check.
            _dialogWasShown = true;
            await _dialogService.ShowMessageBoxAsync(MobileStrings.Error,
                string.Format(MobileStrings.CannotLoginInto_0_ItShouldBecomeAvailable, account.TraderLogin),
                MobileStrings.OK,
                publicCancellationToken);
            // Runs after the box is dismissed and rereads the repository, since accounts may have
            // changed while it was open.
            await LoginToFirstAvailableAccount(publicCancellationToken);
        }

        /// <summary>
        /// Returns null when no visible account matches both the stored login and broker name.
        /// </summary>
        private ICIdTraderAccount TryToGetLastLoggedInAccount() =>
            _visibleLinkedAccountRepository.Accounts.FirstOrDefault(a =>
                a.TraderLogin == _lastLoggedInUserInformationService.Login &&
                a.BrokerName == _lastLoggedInUserInformationService.BrokerName);

        private async Task LoginToFirstAvailableAccount(IPublicCancellationToken cancellationToken)
        {
            await _visibleLinkedAccountRepository.ReadyAsync(cancellationToken);
            // Takes the first available account in repository order; if none remains, nothing
            // happens.
            var accountToLogin = _visibleLinkedAccountRepository.Accounts.FirstOrDefault(a => !a.TemporaryUnavailable);
            if (accountToLogin == null)
                return;
            _connectionManager.LoginToServerWithExistingAccount(accountToLogin);
        }

        public void Dispose()
        {
            // Unsubscribing first keeps a late LoggedIn event from starting the operation after it
            // is disposed.
            _cIdMainConnectionStatusProvider.LoggedIn -= OnPellaroLoggedIn;
            _singularAsyncOperation.Dispose();
        }
    }
}
