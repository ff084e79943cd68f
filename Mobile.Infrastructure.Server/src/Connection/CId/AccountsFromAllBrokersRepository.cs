/*
 * Keeps an in-memory collection of the signed-in user's linked trader accounts in step with the
 * server. A full load runs through _loadAccountsOperation, merges the linking service's list into
 * the collection by PellaroTraderAccountId and, on success, marks the repository ready. A full
 * load is started when linking becomes ready, when a profile is activated, after a Changed push
 * event, and after an Added event whose account has no trader token. Between loads, pushed update
 * events add, remove or change single accounts, and two request methods refresh held accounts in
 * place. Sign-out and loss of linking readiness both cancel the load and drop readiness, and
 * sign-out also empties the collection.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Core.Container.Attributes;
using Core.Protobuf.CId.Messages;
using Core.Tools.Application.Instrumentation.Log;
using Core.Tools.Cancellation;
using Core.Tools.Extensions;
using Core.Tools.Instrumentation;
using Core.Tools.Threading;
using Mobile.Domain.Async;
using Mobile.Domain.CId.Account;
using Mobile.Domain.CId.Authentication;
using Mobile.Domain.CId.Linking;
using Mobile.Domain.Connection;
using Mobile.Domain.Extensions;
using Mobile.Domain.Account;
using Mobile.Domain.Application.Ready;
using Mobile.Domain.Repositories.Account;
using Mobile.Domain.Repositories.Collections;
using Mobile.Domain.Services;
using Mobile.Domain.Time;
using Mobile.Infrastructure.Server.Translators;

namespace Mobile.Infrastructure.Server.Connection.CId
{
    [Export(typeof(IAccountsFromAllBrokersRepository), typeof(ICachedTraderAccountsFromAllBrokersRepository))]
    public class AccountsFromAllBrokersRepository : ReadyStatusProviderBase, IAccountsFromAllBrokersRepository, ICachedTraderAccountsFromAllBrokersRepository, IDisposable
    {
        private readonly ICIdTraderAccountTranslator _accountTranslator;
        /// <summary>
        /// The one collection returned by both AllLinkedAccounts and CachedTraderAccounts; every
        /// add, remove and in-place update in this class works on it.
        /// </summary>
        private readonly IRepositoryItemsCollection<ICIdTraderAccount> _allAccounts;
        private readonly IAmplitudeAnalyticsService _amplitudeAnalyticsService;

        private readonly ICIdAccountLinkingService _cIdAccountLinkingService;
        private readonly ICIdCommunicator _cIdCommunicator;

        /// <summary>
        /// Wraps LoadAccountsAsync; every full reload in this class is started and cancelled
        /// through this object rather than by calling LoadAccountsAsync directly.
        /// </summary>
        private readonly ISingularAsyncOperation _loadAccountsOperation;
        private readonly ILocalTimeService _localTimeService;

        private readonly ICIdLoggedInUserService _loggedInUserService;
        private readonly IRevokedByUserAccountIdsProvider _revokedByUserAccountIdsProvider;
        private readonly ISharingAccountsNotificationService _sharingAccountsNotificationService;
        /// <summary>
        /// Throttle for RequestBalanceUpdatingAsync, in seconds, measured from _accountsLoadedTime.
        /// </summary>
        private const int AccountsNeedUpdatingInterval = 5; // 5 sec
        private static readonly ILogger _logger = LoggerFactory.GetClassLogger(nameof(AccountsFromAllBrokersRepository));
        /// <summary>
        /// Set only when LoadAccountsAsync succeeds. Until then it holds default(DateTime), so the
        /// first balance request after readiness is never throttled.
        /// </summary>
        private DateTime _accountsLoadedTime;

        /// <summary>
        /// Subscribes to the push event, to linking readiness, to sign-out and to profile
        /// activation; Dispose undoes each of these four subscriptions.
        /// </summary>
        public AccountsFromAllBrokersRepository(ICIdCommunicator cIdCommunicator, ICIdTraderAccountTranslator accountTranslator,
                                                ICIdAccountLinkingService cIdAccountLinkingService, IRepositoryItemsCollectionFactory repositoryItemsCollectionFactory,
                                                ILocalTimeService localTimeService, ISharingAccountsNotificationService sharingAccountsNotificationService,
                                                IRevokedByUserAccountIdsProvider revokedByUserAccountIdsProvider,
                                                ISingularAsyncOperationFactory singularAsyncOperationFactory, IAmplitudeAnalyticsService amplitudeAnalyticsService,
                                                ICIdLoggedInUserService loggedInUserService) : base(ThreadKind.Worker)
        {
            _cIdCommunicator = cIdCommunicator;
            _accountTranslator = accountTranslator;
            _cIdAccountLinkingService = cIdAccountLinkingService;
            _localTimeService = localTimeService;
            _sharingAccountsNotificationService = sharingAccountsNotificationService;
            _revokedByUserAccountIdsProvider = revokedByUserAccountIdsProvider;
            _amplitudeAnalyticsService = amplitudeAnalyticsService;
            _loggedInUserService = loggedInUserService;

            _cIdCommunicator.RegisterCallback<ProtoCHTraderAccountUpdateEvent>(OnAccountChangedEvent);
            _cIdAccountLinkingService.IsReadyChanged += OnIsReadyChanged;
            _loggedInUserService.SignedOut += OnLoggedInUserSignedOut;
            _loggedInUserService.ProfileActivated += OnCurrentProfileActivated;
            _allAccounts = repositoryItemsCollectionFactory.Create<ICIdTraderAccount>();
            _loadAccountsOperation = singularAsyncOperationFactory.Create(nameof(LoadAccountsAsync), LoadAccountsAsync);
            // IsReadyChanged only reports later changes, so if the linking service is already
            // ready, the first load is started here.
            if (_cIdAccountLinkingService.IsReady) _loadAccountsOperation.Start();
        }
        
        public IRepositoryItems<ICIdTraderAccount> AllLinkedAccounts => _allAccounts;
        
        /// <summary>
        /// Refreshes only the balances of accounts already held, and at most once per
        /// AccountsNeedUpdatingInterval after a full load. It does not move _accountsLoadedTime, so
        /// the throttle counts from the last full load only. With a load at t, a call at t+4s
        /// returns at once, and every call after t+5s asks the server until the next full load.
        /// </summary>
        public async Task RequestBalanceUpdatingAsync(IPublicCancellationToken cancellationToken)
        {
            if (!AreAccountsNeedUpdating())
                return;

            CIdGetLinkedAccountsResult linkedAccountsResult = await _cIdAccountLinkingService.GetListAsync(true, cancellationToken);

            // On failure the held accounts keep their current balances and only a log line is
            // written.
            if (!linkedAccountsResult.Succeed)
            {
                LogAccountsRequestError("PellaroTraderAccountList balance updating request failed", linkedAccountsResult.Error);
                return;
            }

            // Accounts in the result that are not held are ignored here; adding them is left to a
            // full load.
            UpdatedBalancesFromNewAccountList(linkedAccountsResult);
        }

        /// <summary>
        /// Unlike the balance refresh, this is not throttled and copies all fields of matching held
        /// accounts through UpdateFrom, but it still never adds or removes accounts.
        /// </summary>
        public async Task RequestsAccountsUpdatingAsync(IPublicCancellationToken cancellationToken)
        {
            if (!_cIdAccountLinkingService.IsReady)
                return;

            CIdGetLinkedAccountsResult linkedAccountsResult = await _cIdAccountLinkingService.GetListAsync(true, cancellationToken);

            if (!linkedAccountsResult.Succeed)
            {
                LogAccountsRequestError("PellaroTraderAccountList unavailable statuses request failed", linkedAccountsResult.Error);
                return;
            }

            UpdatedAccountsFromNewAccountList(linkedAccountsResult);

            // The diagnostic dump is written only when TestTools are enabled, and it logs whether
            // a trader token exists rather than its value.
            if (TestTools.AreEnabled)
            {
                _logger.Info(nameof(RequestsAccountsUpdatingAsync));
                foreach (ICIdTraderAccount account in _allAccounts)
                {
                    _logger.Info($"Account: PellaroTraderAccountId: {account.PellaroTraderAccountId}, name: {account.AccountName}, has token: {!account.TraderToken.IsNullOrEmpty()}");
                }
            }
        }

        public event Action<ProtoCHTraderAccountUpdateEvent> TraderAccountUpdateEventProcessed;

        public IRepositoryItems<ICIdTraderAccount> CachedTraderAccounts => AllLinkedAccounts;

        /// <summary>
        /// Replaces the contents with the given list by merging on PellaroTraderAccountId, so held
        /// account objects keep their identity.
        /// </summary>
        public void SetCachedTraderAccounts(IReadOnlyCollection<ICIdTraderAccount> accounts)
        {
            // Unlike a full load, this sets neither IsReady nor _accountsLoadedTime. If nothing
            // was added or removed, ExistingAccountsAreUpdated is raised instead.
            SetAccountsFromAccountList(accounts);
            if (TestTools.AreEnabled)
            {
                _logger.Info(nameof(SetCachedTraderAccounts));
                foreach (ICIdTraderAccount account in _allAccounts)
                {
                    _logger.Info($"Account: PellaroTraderAccountId: {account.PellaroTraderAccountId}, name: {account.AccountName}, has token: {!account.TraderToken.IsNullOrEmpty()}");
                }
            }
        }

        /// <summary>
        /// An unknown id is a no-op, and this method raises none of this class's events.
        /// </summary>
        public void RemoveAccount(long pellaroTraderAccountId)
        {
            ICIdTraderAccount accountToRemove = _allAccounts.FirstOrDefault(a => a.PellaroTraderAccountId == pellaroTraderAccountId);
            if (accountToRemove != null)
                _allAccounts.Remove(accountToRemove);
        }

        /// <summary>
        /// Raised by SetAccountsFromAccountList only when a merge neither removes nor adds an
        /// account, meaning every change was an in-place update.
        /// </summary>
        public event Action ExistingAccountsAreUpdated;

        /// <summary>
        /// A null error still logs, with an empty code and description, because ?. yields null and
        /// string concatenation treats null as empty.
        /// </summary>
        private static void LogAccountsRequestError(string text, Error error)
        {
            _logger.Info(text + ". Code: " + error?.ErrorCode + "; Description: " + error?.Description);
        }

        /// <summary>
        /// Requires linking readiness and strictly more than five seconds since the last successful
        /// full load. For example, with a load at t, now = t+5s gives false and t+6s gives true.
        /// </summary>
        private bool AreAccountsNeedUpdating()
        {
            return _cIdAccountLinkingService.IsReady &&
                   _localTimeService.LocalNow - _accountsLoadedTime > AccountsNeedUpdatingInterval.Seconds();
        }

        private void UpdatedBalancesFromNewAccountList(CIdGetLinkedAccountsResult linkedAccountsResult)
        {
            foreach (ICIdTraderAccount updatedAccount in linkedAccountsResult.Accounts)
            {
                // SingleOrDefault throws if more than one held account matches by IsSameAccount; a
                // held account with no match in the result keeps its old balance.
                ICIdTraderAccount account = _allAccounts.SingleOrDefault(a => a.IsSameAccount(updatedAccount));
                account?.UpdateBalance(updatedAccount.Balance);
            }
        }

        private void UpdatedAccountsFromNewAccountList(CIdGetLinkedAccountsResult linkedAccountsResult)
        {
            foreach (ICIdTraderAccount updatedAccount in linkedAccountsResult.Accounts)
            {
                // The same single-match rule as the balance path applies; this path uses the
                // one-argument UpdateFrom, while the push Changed path passes true as a second
                // argument.
                ICIdTraderAccount account = _allAccounts.SingleOrDefault(a => a.IsSameAccount(updatedAccount));
                account?.UpdateFrom(updatedAccount);
            }
        }

        /// <summary>
        /// For example, with held {1,2,3} and incoming {2,3,4}, accounts 2 and 3 are updated in
        /// place, oldAccounts ends as {1} and newAccounts as {4}, so 1 is removed and the incoming
        /// object for 4 is added. Incoming {1,2,3} leaves both lists empty, so the collection is
        /// untouched and ExistingAccountsAreUpdated fires.
        /// </summary>
        private void SetAccountsFromAccountList(IEnumerable<ICIdTraderAccount> accountList)
        {
            // This is a snapshot copy, so removing matched accounts from it never alters
            // _allAccounts while the loop still reads it.
            List<ICIdTraderAccount> oldAccounts = _allAccounts.ToList();
            List<ICIdTraderAccount> newAccounts = new List<ICIdTraderAccount>();

            foreach (ICIdTraderAccount updatedAccount in accountList)
            {
                // Matching is by PellaroTraderAccountId, whereas the balance and update paths use
                // IsSameAccount.
                ICIdTraderAccount account = _allAccounts.SingleOrDefault(a => a.PellaroTraderAccountId == updatedAccount.PellaroTraderAccountId);
                if (account == null)
                {
                    // New accounts are added as the incoming objects themselves; matched ones keep
                    // the held object and only copy fields.
                    newAccounts.Add(updatedAccount);
                    continue;
                }

                account.UpdateFrom(updatedAccount);

                // Whatever is left in oldAccounts after the loop was absent from the incoming list
                // and is dropped below.
                oldAccounts.Remove(account);
            }

            _logger.Info($"{nameof(SetAccountsFromAccountList)}: all accounts count: {_allAccounts.Count}");
            _logger.Info($"{nameof(SetAccountsFromAccountList)}: old accounts count: {oldAccounts.Count}");
            _logger.Info($"{nameof(SetAccountsFromAccountList)}: new accounts count: {newAccounts.Count}");

            if (oldAccounts.Count == 0 && newAccounts.Count == 0)
            {
                ExistingAccountsAreUpdated.Raise();
                return;
            }

            // An empty incoming list drops every held account; if none were held, the event above
            // fires instead.
            _allAccounts.RemoveRange(oldAccounts);
            _allAccounts.AddRange(newAccounts);
        }

        /// <summary>
        /// The revoked-id set is cleared on every readiness change, in either direction.
        /// </summary>
        private void OnIsReadyChanged()
        {
            if (_cIdAccountLinkingService.IsReady)
            {
                _loadAccountsOperation.Start();
            }
            else
            {
                // The held accounts are kept on this path; only sign-out clears them.
                IsReady = false;
                _loadAccountsOperation.Cancel();
            }

            _revokedByUserAccountIdsProvider.Ids.Clear();
        }

        /// <summary>
        /// On failure this returns before touching IsReady or _accountsLoadedTime, so a repository
        /// that was not ready stays not ready until a later start succeeds.
        /// </summary>
        private async Task LoadAccountsAsync(IPublicCancellationToken cancellationToken)
        {
            CIdGetLinkedAccountsResult linkedAccountsResult = await _cIdAccountLinkingService.GetListAsync(true, cancellationToken);

            if (!linkedAccountsResult.Succeed)
            {
                LogAccountsRequestError("PellaroTraderAccountList request failed", linkedAccountsResult.Error);
                return;
            }

            SetAccountsFromAccountList(linkedAccountsResult.Accounts);

            if (TestTools.AreEnabled)
            {
                _logger.Info(nameof(LoadAccountsAsync));
                foreach (ICIdTraderAccount account in _allAccounts)
                {
                    _logger.Info($"Account: PellaroTraderAccountId: {account.PellaroTraderAccountId}, name: {account.AccountName}, has token: {!account.TraderToken.IsNullOrEmpty()}");
                }
            }

            // IsReady becomes true only after the merge, so anything reading the accounts once
            // ready sees the loaded list.
            IsReady = true;

            _accountsLoadedTime = _localTimeService.LocalNow;
        }

        /// <summary>
        /// Handles pushed account changes keyed by PellaroTraderAccountId. An action that does not
        /// fit the held state (Added for a held id, Removed or Changed for an unknown id) is
        /// ignored, and TraderAccountUpdateEventProcessed is not raised.
        /// </summary>
        private void OnAccountChangedEvent(ProtoCHTraderAccountUpdateEvent proto, string cmdId)
        {
            // Analytics are logged for every pushed action, and the event name follows the
            // account's Live flag, not the action.
            LogToAnalytics(proto);

            ICIdTraderAccount existAccount = _allAccounts.FirstOrDefault(account => account.PellaroTraderAccountId == proto.PellaroTraderAccount.PellaroTraderAccountId);

            switch (proto.Action)
            {
                case ProtoCHTraderAccountUpdateAction.Added:
                    if (existAccount == null)
                    {
                        ICIdTraderAccount domenModel = _accountTranslator.ToDomain(proto.PellaroTraderAccount);
                        // Contains uses the collection's own equality on the newly translated
                        // object, not the id. When it reports a match, the masked ids are logged
                        // and the account is not added again, but the event and notification below
                        // still run.
                        bool isAccountAlreadyExist = _allAccounts.Contains(domenModel);

                        if (isAccountAlreadyExist)
                        {
                            string accountIds = string.Join(",", _allAccounts.Select(account => account.PellaroTraderAccountId)).HideAllDigitsToSecure();
                            _logger.Warn("Existed account Ids: [" + accountIds + "]");
                            _logger.Warn($"Account id from proto: {domenModel.PellaroTraderAccountId}".HideAllDigitsToSecure());
                            _logger.Error($"Stubbed issue XT-10196: Account already linked");
                        }
                        
                        // An account with no trader token is not added here. A full reload is
                        // started instead, and the notification and
                        // TraderAccountUpdateEventProcessed are left to the callback passed to
                        // Start.
                        if (domenModel.TraderToken.IsNullOrEmpty())
                        {
                            _logger.Info("Start loading accounts after account linked");
                            _loadAccountsOperation.Start(null, () =>
                            {
                                _logger.Info("Accounts loaded after account linked, try to show notification and raise TraderAccountUpdateEventProcessed");
                                _sharingAccountsNotificationService.ShowNotificationAboutGrantedAccessIfNeeded(domenModel);
                                TraderAccountUpdateEventProcessed.Raise(proto);
                            });
                            return;
                        }

                        if (!isAccountAlreadyExist)
                            _allAccounts.Add(domenModel);

                        // Here the event is raised before the notification, whereas the callback
                        // above runs them in the opposite order.
                        TraderAccountUpdateEventProcessed.Raise(proto);
                        _sharingAccountsNotificationService.ShowNotificationAboutGrantedAccessIfNeeded(domenModel);
                    }

                    break;
                case ProtoCHTraderAccountUpdateAction.Removed:
                    if (existAccount != null)
                    {
                        _allAccounts.Remove(existAccount);
                        // A removed id is also taken out of the revoked set, so it cannot affect a
                        // later Changed event for that id.
                        if (_revokedByUserAccountIdsProvider.Ids.Contains(existAccount.PellaroTraderAccountId))
                        {
                            _revokedByUserAccountIdsProvider.Ids.Remove(existAccount.PellaroTraderAccountId);
                        }

                        TraderAccountUpdateEventProcessed.Raise(proto);
                    }

                    break;
                case ProtoCHTraderAccountUpdateAction.Changed:

                    if (existAccount != null)
                    {
                        ICIdTraderAccount domenModel = _accountTranslator.ToDomain(proto.PellaroTraderAccount);

                        // An id in the revoked set consumes the entry and skips the
                        // declining-access notification. Otherwise the notification compares the
                        // held account with the new model, which is why this runs before
                        // UpdateFrom changes existAccount.
                        if (_revokedByUserAccountIdsProvider.Ids.Contains(existAccount.PellaroTraderAccountId))
                        {
                            _revokedByUserAccountIdsProvider.Ids.Remove(existAccount.PellaroTraderAccountId);
                        }
                        else
                        {
                            _sharingAccountsNotificationService.ShowNotificationAboutDecliningAccessIfNeeded(existAccount, domenModel);
                        }

                        existAccount.UpdateFrom(domenModel, true);

                        TraderAccountUpdateEventProcessed.Raise(proto);
                        // After the in-place update, a full reload is started as well, so the
                        // whole list is fetched again.
                        _loadAccountsOperation.Start();
                    }

                    break;
            }
        }

        private void OnCurrentProfileActivated()
        {
            _loadAccountsOperation.Start();
        }

        private void LogToAnalytics(ProtoCHTraderAccountUpdateEvent proto)
        {
            _amplitudeAnalyticsService.LogEvent(proto.PellaroTraderAccount.Live ? "LiveAccountCreated" : "DemoAccountCreated",
                                                new Dictionary<string, string>
                                                {
                                                    {"Action", proto.Action.ToString()},
                                                    {"DepositCurrency", proto.PellaroTraderAccount.DepositCurrency},
                                                    {"BrokerTitle", proto.PellaroTraderAccount.BrokerTitle}
                                                });
        }

        /// <summary>
        /// Cancels any running load, drops readiness and empties the collection; the revoked-id set
        /// is not touched here.
        /// </summary>
        private void OnLoggedInUserSignedOut()
        {
            _loadAccountsOperation.Cancel();
            IsReady = false;
            _allAccounts.Clear();
        }
        
        /// <summary>
        /// Undoes the four subscriptions taken in the constructor and disposes the load operation;
        /// the held accounts are left as they are.
        /// </summary>
        public void Dispose()
        {
            _cIdCommunicator.UnregisterCallback<ProtoCHTraderAccountUpdateEvent>(OnAccountChangedEvent);
            _cIdAccountLinkingService.IsReadyChanged -= OnIsReadyChanged;
            _loggedInUserService.SignedOut -= OnLoggedInUserSignedOut;
            _loggedInUserService.ProfileActivated -= OnCurrentProfileActivated;
            _loadAccountsOperation.Dispose();
        }

    }
}
