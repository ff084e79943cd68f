/*
 * One symbol's trading figures for one date, each split into a long and a short side: profit sums,
 * commissions, trade counts and extremes, pips won, average trade durations in seconds, and traded
 * volume in USD.
 */
using System;

namespace Mobile.Infrastructure.Server.Statistic
{
    public interface ISymbolDayStatistic
    {
        long SymbolId { get; }
        DateTime Date { get; }
        decimal PositiveNetProfitLong { get; }
        /// <summary>
        /// Negative sums and the largest losing trades are negative numbers; the aggregator's day
        /// statistic sums and takes the minimum of negative net profits.
        /// </summary>
        decimal NegativeNetProfitLong { get; }
        decimal PositiveNetProfitShort { get; }
        decimal NegativeNetProfitShort { get; }
        decimal CommissionLong { get; }
        decimal CommissionShort { get; }
        long WinningTradesLong { get; }
        long WinningTradesShort { get; }
        decimal LargestWinningTradeLong { get; }
        decimal LargestWinningTradeShort { get; }
        long LosingTradesLong { get; }
        long LosingTradesShort { get; }
        decimal LargestLosingTradeLong { get; }
        decimal LargestLosingTradeShort { get; }
        decimal TotalPipsWonLong { get; }
        decimal TotalPipsWonShort { get; }
        decimal AverageTradeDurationLongInSeconds { get; }
        decimal AverageTradeDurationShortInSeconds { get; }
        decimal UsdVolumeTradedLong { get; }
        decimal UsdVolumeTradedShort { get; }
    }
}
