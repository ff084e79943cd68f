/*
 * Loads bonus transactions as a cancellable promise of an array, clears its cache for the current
 * account, and reports ready status.
 */
namespace Mobile.Infrastructure.Server.Repositories.Bonuses
{
    using Domain.Bonuses;
    using Domain.Promises;
    using Domain.Application.Ready;
    using System.Threading;

    public interface IBonusTransactionItemSource : IReadyStatusProvider
    {
        Promise<ValuePromiseResult<IBonusTransaction[]>> LoadAsync(CancellationToken cancellationToken);

        void ClearCacheForCurrentAccount();
    }
}
