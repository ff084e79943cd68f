using System;
using System.Linq;
using Core.Protobuf.JavaMirror.Messages;
using Core.Tools.Threading;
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
    /// (ProtoCHPellaroTraderAccountDepositWithdrawHistoryReq) when they are first wanted; ready once they are in.
    /// </summary>
    public class LazyTransactionRepository : ReadyStatusProviderBase, ILazyTransactionRepository
    {
        private readonly RepositoryItemsCollection<ITransaction> _transactions = new RepositoryItemsCollection<ITransaction>();
        private readonly ICIdCommunicator _cIdCommunicator;
        private readonly ICurrentTraderAccountProvider _currentTraderAccountProvider;
        private readonly ITransactionTranslator _translator;
        private bool _isLoading;

        public LazyTransactionRepository(ICIdCommunicator cIdCommunicator, ICurrentTraderAccountProvider currentTraderAccountProvider,
            ITransactionTranslator translator) : base(ThreadKind.Main)
        {
            _cIdCommunicator = cIdCommunicator;
            _currentTraderAccountProvider = currentTraderAccountProvider;
            _translator = translator;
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
            if (IsReady || IsLoading)
                return;
            IsLoading = true;
            var request = new ProtoCHPellaroTraderAccountDepositWithdrawHistoryReq
            {
                PellaroTraderAccountId = _currentTraderAccountProvider.CurrentTraderAccount?.PellaroTraderAccountId ?? 0
            };
            _cIdCommunicator.SendRequestAsPromise(request).OnFailure(() => IsLoading = false).OnSuccess(result =>
            {
                if (result.Response is ProtoCHPellaroTraderAccountDepositWithdrawHistoryRes response)
                {
                    _transactions.AddRange(response.DepositWithdraw.Select(_translator.ToDomain));
                    IsReady = true;
                }
                IsLoading = false;
            });
        }
    }
}
