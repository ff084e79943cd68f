/*
 * A read-only set of per-symbol trade statistics for a period, with one AggregatedStatisticValue
 * for each metric.
 */
using System;

namespace Mobile.Domain.Statistic
{
    /// <summary>
    /// Trade statistics summed over the days of a period. Each value is null when unknown.
    /// </summary>
    public interface IAggregatedSymbolDayStatistic
    {
        AggregatedStatisticValue NetProfit { get; }
        AggregatedStatisticValue ProfitFactor { get; }
        AggregatedStatisticValue Commission { get; }
        AggregatedStatisticValue MaxBalanceDrawdown { get; }
        /// <summary>
        /// The total, winning and losing trade counts are separate members, and this interface does
        /// not guarantee that the winning and losing counts add up to the total.
        /// </summary>
        AggregatedStatisticValue TotalTrades { get; }
        AggregatedStatisticValue WinningTrades { get; }
        AggregatedStatisticValue LosingTrades { get; }
        AggregatedStatisticValue LargestWinningTrade { get; }
        AggregatedStatisticValue LargestLosingTrade { get; }
        AggregatedStatisticValue AverageTrade { get; }
        /// <summary>
        /// The total and the average pips are separate members; the average is not derived from the
        /// total in this interface.
        /// </summary>
        AggregatedStatisticValue TotalPipsWon { get; }
        AggregatedStatisticValue AveragePipsWonPerTrade { get; }
        /// <summary>
        /// The duration is given in seconds rather than as a TimeSpan.
        /// </summary>
        AggregatedStatisticValue AverageTradeDurationInSeconds { get; }
        AggregatedStatisticValue UsdVolumeTraded { get; }
    }
}
