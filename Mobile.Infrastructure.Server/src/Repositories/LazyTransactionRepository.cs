/*
 * Loads the balance-change list only after LoadTransactionsIfNeeded has been called once. From
 * then on it reloads whenever the trading account info is updated with a balance version that
 * differs from the last loaded one. At most one request runs at a time. A successful response
 * replaces the whole list and marks the repository ready, while a failure only ends the loading
 * state.
 */
using System;
using System.Linq;
using Core.Protobuf.JavaMirror.Messages;
using Core.Tools.Threading;
using Mobile.Domain.Account;
using Mobile.Domain.Application.Ready;
using Mobile.Domain.CId.Authentication;
using Mobile.Domain.Promises;
using Mobile.Domain.Repositories.Collections;
using Mobile.Domain.Trade;
using Mobile.Domain.Transactions;
using Mobile.Domain.User;
using Mobile.Infrastructure.Server.Translators;

namespace Mobile.Infrastructure.Server.Repositories
{
    /// <summary>
    /// The current trader account's balance changes (deposits, withdrawals), asked of the hub
    /// (ProtoCHPellaroTraderAccountDepositWithdrawHistoryReq) once they are wanted and an account is traded, and again
    /// each time the account's balance changes; ready once they are in.
    /// </summary>
    public class LazyTransactionRepository : ReadyStatusProviderBase, ILazyTransactionRepository
    {
        private readonly RepositoryItemsCollection<ITransaction> _transactions = new RepositoryItemsCollection<ITransaction>();
        private readonly ICIdCommunicator _cIdCommunicator;
        private readonly ICurrentTraderAccountProvider _currentTraderAccountProvider;
        private readonly ITradingAccountInfo _tradingAccountInfo;
        private readonly ITransactionTranslator _translator;
        private bool _isLoading;
        /// <summary>
        /// Set by the first LoadTransactionsIfNeeded call and never cleared, so later account
        /// updates keep triggering loads.
        /// </summary>
        private bool _isWanted;
        /// <summary>
        /// Null until a response is applied; afterwards it holds the balance version that was
        /// current when the applied request was sent.
        /// </summary>
        private long? _loadedBalanceVersion;

        public LazyTransactionRepository(ICIdCommunicator cIdCommunicator, ICurrentTraderAccountProvider currentTraderAccountProvider,
            ITradingAccountInfoRepository tradingAccountInfoRepository, ITransactionTranslator translator) : base(ThreadKind.Main)
        {
            _cIdCommunicator = cIdCommunicator;
            _currentTraderAccountProvider = currentTraderAccountProvider;
            _tradingAccountInfo = tradingAccountInfoRepository.TradingAccountInfo;
            _translator = translator;
            _tradingAccountInfo.Updated += LoadIfBalanceChanged;
        }

        public IRepositoryItems<ITransaction> Transactions => _transactions;

        public bool IsLoading
        {
            get => _isLoading;
            private set
            {
                _isLoading = value;
                IsLoadingChanged?.Invoke();
            }
        }

        public event Action IsLoadingChanged;

        public void LoadTransactionsIfNeeded()
        {
            _isWanted = true;
            LoadIfBalanceChanged();
        }

        private void LoadIfBalanceChanged()
        {
            var account = _currentTraderAccountProvider.CurrentTraderAccount;
            // Read before the request is sent, so a balance change that arrives while the request
            // runs is not recorded as loaded.
            var balanceVersion = _tradingAccountInfo.BalanceVersion;
            // Example: with version 5 loaded, an update that is still at 5 does nothing, while one
            // at 6 starts a new request.
            if (!_isWanted || IsLoading || account == null || balanceVersion == _loadedBalanceVersion)
                return;
            IsLoading = true;
            var request = new ProtoCHPellaroTraderAccountDepositWithdrawHistoryReq { PellaroTraderAccountId = account.PellaroTraderAccountId };
            // A failed request clears the loading flag without retrying; the next account update
            // or call tries again.
            _cIdCommunicator.SendRequestAsPromise(request).OnFailure(() => IsLoading = false).OnSuccess(result =>
            {
                // A response of another type still ends loading below, but changes neither the
                // list nor the loaded version.
                if (result.Response is ProtoCHPellaroTraderAccountDepositWithdrawHistoryRes response)
                {
                    _loadedBalanceVersion = balanceVersion;
                    _transactions.Clear();
                    _transactions.AddRange(response.DepositWithdraw.Select(_translator.ToDomain));
                    IsReady = true;
                }
                // Cleared before the re-check below, which would otherwise return at the IsLoading
                // guard.
                IsLoading = false;
                // A change while this load ran is loaded next.
                LoadIfBalanceChanged();
            });
        }
    }
}
