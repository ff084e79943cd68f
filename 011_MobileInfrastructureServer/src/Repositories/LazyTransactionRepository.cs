using System;
using Mobile.Domain.Application.Events;
using Mobile.Domain.Repositories.Collections;
using Mobile.Domain.Trade;
using Mobile.Domain.Transactions;

namespace Mobile.Infrastructure.Server.Repositories
{
    /// <summary>
    /// Keeps the transactions list. No server message carries transactions yet, so loading completes at once
    /// with the items held.
    /// </summary>
    public class LazyTransactionRepository : ILazyTransactionRepository
    {
        private readonly RepositoryItemsCollection<ITransaction> _transactions = new RepositoryItemsCollection<ITransaction>();
        private readonly Event<Mobile.Domain.Application.Ready.IIsReadyChangedListener> _isReadyChangedEvent =
            new Event<Mobile.Domain.Application.Ready.IIsReadyChangedListener>();

        public IRepositoryItems<ITransaction> Transactions => _transactions;

        public bool IsLoading => false;

        public bool IsReady { get; private set; }

        public IEvent<Mobile.Domain.Application.Ready.IIsReadyChangedListener> IsReadyChangedEvent => _isReadyChangedEvent;

        public event Action IsLoadingChanged;
        public event Action Ready;
        public event Action NotReady;
        public event Action IsReadyChanged;

        public void LoadTransactionsIfNeeded()
        {
            if (IsReady)
                return;
            IsReady = true;
            Ready?.Invoke();
            IsReadyChanged?.Invoke();
            _isReadyChangedEvent.ForEachListener(listener => listener.OnIsReadyChanged(this));
        }
    }
}
