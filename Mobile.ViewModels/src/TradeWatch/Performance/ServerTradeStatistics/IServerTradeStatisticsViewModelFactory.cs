/*
 * Builds the statistics view model from one aggregated symbol day statistic from the domain.
 */
using Mobile.Domain.Statistic;

namespace Mobile.ViewModels.TradeWatch.Performance.ServerTradeStatistics
{
    public interface IServerTradeStatisticsViewModelFactory
    {
        IServerTradeStatisticsViewModel Create(IAggregatedSymbolDayStatistic statistic);
    }
}
