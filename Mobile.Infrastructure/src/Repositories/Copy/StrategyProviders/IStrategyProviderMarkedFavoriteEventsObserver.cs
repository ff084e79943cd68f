/*
 * Raises Marked and Unmarked with the strategy provider concerned; the observer is disposable.
 */
using Mobile.Domain.Copy.StrategyProviders;
using System;

namespace Mobile.Infrastructure.Repositories.Copy.StrategyProviders
{
    public interface IStrategyProviderMarkedFavoriteEventsObserver : IDisposable
    {
        event Action<IStrategyProvider> Marked;
        event Action<IStrategyProvider> Unmarked;
    }
}
