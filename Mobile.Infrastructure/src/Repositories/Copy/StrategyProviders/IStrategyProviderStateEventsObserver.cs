/*
 * Raises created, updated and deleted events for strategy providers; deletion passes only the long
 * ID. The observer is disposable.
 */
using Mobile.Domain.Copy.StrategyProviders;
using System;

namespace Mobile.Infrastructure.Repositories.Copy.StrategyProviders
{
    public interface IStrategyProviderStateEventsObserver : IDisposable
    {
        event Action<IStrategyProvider> Created;
        event Action<IStrategyProvider> Updated;
        event Action<long> Deleted;
    }
}
