/*
 * Holds bonus transaction repository items, refreshes them on demand, looks up a single item by id
 * and exposes a per-transaction Received event, while reporting loading and extended ready status
 * and supporting disposal.
 */
namespace Mobile.Infrastructure.Server.Repositories.Bonuses
{
    using Domain.Application.Ready;
    using Domain.Bonuses;
    using Domain.Repositories;
    using Domain.Repositories.Collections;
    using System;

    public interface IBonusRepositoryItemsContainer : ILoadingStatusProvider, IReadyStatusProviderExtended, IDisposable
    {
        IRepositoryItems<IBonusTransaction> Items { get; }

        void Refresh();
 
        IBonusTransaction TryGetItemById(long itemId);

        /// <summary>
        /// Event received while an item is receiving.
        /// </summary>
        event Action<IBonusTransaction> Received;
    }
}
