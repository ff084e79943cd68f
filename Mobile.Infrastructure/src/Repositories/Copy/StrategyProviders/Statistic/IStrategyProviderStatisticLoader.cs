/*
 * Loads trade statistics for a date range and an initial balance for a strategy provider, and
 * subscribes to or unsubscribes from its execution events; every call is async and cancellable.
 */
using Core.Tools.Cancellation;
using Mobile.Domain.Copy.StrategyProviders;
using Mobile.Infrastructure.Server.Statistic;
using System;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace Mobile.Infrastructure.Repositories.Copy.StrategyProviders.Statistic
{
    public interface IStrategyProviderStatisticLoader
    {
        Task<IEnumerable<ISymbolDayStatistic>> LoadTradeStatisticAsync(
                                                            IStrategyProvider strategyProvider,
                                                            DateTime from,
                                                            DateTime to,
                                                            IPublicCancellationToken cancellationToken);

        /// <summary>
        /// The result is a decimal?, so null is a possible balance.
        /// </summary>
        Task<decimal?> LoadInitialBalanceAsync(IStrategyProvider strategyProvider, IPublicCancellationToken cancellationToken);

        /// <summary>
        /// Subscribe and unsubscribe take the raw long ID rather than the provider object and are
        /// used as a pair.
        /// </summary>
        Task SubscribeToExecutionEventsAsync(long strategyProviderId, IPublicCancellationToken cancellationToken);
        Task UnsubscribeFromExecutionEventsAsync(long strategyProviderId, IPublicCancellationToken cancellationToken);
    }
}
