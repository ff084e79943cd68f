using System;
using System.Threading.Tasks;
using Core.Tools.Cancellation;
using Mobile.Domain.Statistic;

namespace Mobile.Domain.Copy.StrategyProviders
{
    public interface IStrategyProviderStatisticRepository
    {
        /// <summary>Trade statistic of the provider since dateFrom; null when it could not be loaded.</summary>
        Task<IAggregatedSymbolDayStatistic> GetStatisticAsync(IStrategyProvider strategyProvider, DateTime dateFrom, IPublicCancellationToken cancellationToken);

        /// <summary>Calls onUpdated whenever the provider's statistic changes; dispose to stop.</summary>
        IDisposable SubscribeToStatisticsUpdates(IStrategyProvider strategyProvider, Action onUpdated);
    }
}
