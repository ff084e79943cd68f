/*
 * Holds one symbol's trading statistics for a single day, with every figure kept separately for
 * the long and the short side. The constructor copies each argument into a get-only property, so
 * an instance cannot change after it is built and can be handed around as a finished
 * ISymbolDayStatistic. Nothing here computes or checks values: signs, ranges and units are
 * whatever the caller passes in.
 */
using System;
using Mobile.Infrastructure.Server.Statistic;

namespace Mobile.Infrastructure.Repositories.Copy
{
    /// <summary>
    /// Internal, so only code in this assembly can create it; other code sees it only through
    /// ISymbolDayStatistic.
    /// </summary>
    internal class CopySymbolDayStatistic : ISymbolDayStatistic
    {
        /// <summary>
        /// Arguments are taken strictly by position, and many of them share the same type, so
        /// swapping two neighbouring decimals or longs still compiles but stores the figures under
        /// the wrong properties.
        /// </summary>
        public CopySymbolDayStatistic(long symbolId, DateTime date, decimal positiveNetProfitLong, decimal negativeNetProfitLong, decimal positiveNetProfitShort, decimal negativeNetProfitShort, decimal commissionLong, decimal commissionShort, long winningTradesLong, long winningTradesShort, decimal largestWinningTradeLong, decimal largestWinningTradeShort, long losingTradesLong, long losingTradesShort, decimal largestLosingTradeLong, decimal largestLosingTradeShort, decimal totalPipsWonLong, decimal totalPipsWonShort, decimal averageTradeDurationLong, decimal averageTradeDurationShort, decimal usdVolumeTradedLong, decimal usdVolumeTradedShort)
        {
            SymbolId = symbolId;
            Date = date;
            PositiveNetProfitLong = positiveNetProfitLong;
            NegativeNetProfitLong = negativeNetProfitLong;
            PositiveNetProfitShort = positiveNetProfitShort;
            NegativeNetProfitShort = negativeNetProfitShort;
            CommissionLong = commissionLong;
            CommissionShort = commissionShort;
            WinningTradesLong = winningTradesLong;
            WinningTradesShort = winningTradesShort;
            LargestWinningTradeLong = largestWinningTradeLong;
            LargestWinningTradeShort = largestWinningTradeShort;
            LosingTradesLong = losingTradesLong;
            LosingTradesShort = losingTradesShort;
            LargestLosingTradeLong = largestLosingTradeLong;
            LargestLosingTradeShort = largestLosingTradeShort;
            TotalPipsWonLong = totalPipsWonLong;
            TotalPipsWonShort = totalPipsWonShort;
            // The averageTradeDuration arguments carry no unit in their names but are stored in
            // the InSeconds properties, so callers must pass seconds for these properties to be
            // accurate.
            AverageTradeDurationLongInSeconds = averageTradeDurationLong;
            AverageTradeDurationShortInSeconds = averageTradeDurationShort;
            UsdVolumeTradedLong = usdVolumeTradedLong;
            UsdVolumeTradedShort = usdVolumeTradedShort;
        }

        public long SymbolId { get; }
        public DateTime Date { get; }
        /// <summary>
        /// Profit is split into positive and negative totals per side rather than netted into one
        /// value, so each total can be read on its own.
        /// </summary>
        public decimal PositiveNetProfitLong { get; }
        public decimal NegativeNetProfitLong { get; }
        public decimal PositiveNetProfitShort { get; }
        public decimal NegativeNetProfitShort { get; }
        public decimal CommissionLong { get; }
        public decimal CommissionShort { get; }
        /// <summary>
        /// Trade counts are whole numbers (long), while amounts, pips, durations and volumes are
        /// decimal.
        /// </summary>
        public long WinningTradesLong { get; }
        public long WinningTradesShort { get; }
        public decimal LargestWinningTradeLong { get; }
        public decimal LargestWinningTradeShort { get; }
        public long LosingTradesLong { get; }
        public long LosingTradesShort { get; }
        public decimal LargestLosingTradeLong { get; }
        public decimal LargestLosingTradeShort { get; }
        public decimal TotalPipsWonLong { get; }
        public decimal TotalPipsWonShort { get; }
        public decimal AverageTradeDurationLongInSeconds { get; }
        public decimal AverageTradeDurationShortInSeconds { get; }
        public decimal UsdVolumeTradedLong { get; }
        public decimal UsdVolumeTradedShort { get; }
    }
}
