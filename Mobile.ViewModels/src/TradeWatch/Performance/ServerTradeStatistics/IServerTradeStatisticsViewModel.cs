/*
 * Server trade statistics as an enumerable sequence of title and value rows.
 */
using System.Collections.Generic;

namespace Mobile.ViewModels.TradeWatch.Performance.ServerTradeStatistics
{
    public interface IServerTradeStatisticsViewModel
    {
        IEnumerable<IServerTradeStatisticItemViewModel> Items { get; }
    }
}
