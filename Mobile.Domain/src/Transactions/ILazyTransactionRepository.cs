/*
 * Exposes the transaction items and a call that loads them only when needed, together with loading
 * and ready status.
 */
using Mobile.Domain.Application.Ready;
using Mobile.Domain.Repositories;
using Mobile.Domain.Repositories.Collections;
using Mobile.Domain.Trade;

namespace Mobile.Domain.Transactions
{
    public interface ILazyTransactionRepository : ILoadingStatusProvider, IReadyStatusProvider
    {
        IRepositoryItems<ITransaction> Transactions { get; }
        void LoadTransactionsIfNeeded();
    }
}
