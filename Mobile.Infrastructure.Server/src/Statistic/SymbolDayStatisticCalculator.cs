/*
 * Folds per-day, per-side trading statistics of one symbol into one aggregate. Calculate sorts the
 * days by date, sums each long/short pair and derives the ratios from those sums. It then wraps
 * every figure, null included, through Value. GetMaxDrawdown replays the sorted days against the
 * initial balance, so it runs only when a balance is given. The calculator keeps no state between
 * calls.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Mobile.Domain.Statistic;

namespace Mobile.Infrastructure.Server.Statistic
{
    /// <summary>
    /// Long and short sides are added up. Ratios and averages are null when their divisor is zero;
    /// the drawdown is the largest fall of the balance from its peak, in percent of that peak, with
    /// the day net profits added to the initial balance in date order.
    /// </summary>
    public class SymbolDayStatisticCalculator : ISymbolDayStatisticCalculator
    {
        public IAggregatedSymbolDayStatistic Calculate(IEnumerable<ISymbolDayStatistic> statistics, decimal? initialBalance)
        {
            // Materialised because the days are enumerated many times below. OrderBy is stable, so
            // days with the same date keep their input order, which matters only to the drawdown
            // replay.
            var days = statistics.OrderBy(s => s.Date).ToArray();
            var grossProfit = days.Sum(s => s.PositiveNetProfitLong + s.PositiveNetProfitShort);
            // Negative net profits are summed as they are, so netProfit is a plain sum. Example:
            // 300 of profit and -120 of loss give 180.
            var grossLoss = days.Sum(s => s.NegativeNetProfitLong + s.NegativeNetProfitShort);
            var netProfit = grossProfit + grossLoss;
            long winningTrades = days.Sum(s => s.WinningTradesLong + s.WinningTradesShort);
            long losingTrades = days.Sum(s => s.LosingTradesLong + s.LosingTradesShort);
            // The sum of winning and losing trades is the divisor for every per-trade average
            // below.
            long totalTrades = winningTrades + losingTrades;
            var totalPipsWon = days.Sum(s => s.TotalPipsWonLong + s.TotalPipsWonShort);
            // Each side's average duration is weighted by that side's trade count, so dividing by
            // totalTrades gives a trade-weighted mean. Example: 2 long trades at 60 s and 1 short
            // trade at 30 s give 150, which is 50 s per trade.
            var totalDuration = days.Sum(s => s.AverageTradeDurationLongInSeconds * (s.WinningTradesLong + s.LosingTradesLong)
                                              + s.AverageTradeDurationShortInSeconds * (s.WinningTradesShort + s.LosingTradesShort));

            // ProfitFactor divides by the absolute loss, for example 300 / |-120| = 2.5. Max and
            // Min throw on an empty sequence, so the largest trades are null for no days, while
            // the sums give 0.
            return new AggregatedSymbolDayStatistic
            {
                NetProfit = Value(netProfit),
                ProfitFactor = Value(grossLoss != 0 ? grossProfit / Math.Abs(grossLoss) : (decimal?) null),
                Commission = Value(days.Sum(s => s.CommissionLong + s.CommissionShort)),
                MaxBalanceDrawdown = Value(initialBalance.HasValue ? GetMaxDrawdown(days, initialBalance.Value) : (decimal?) null),
                TotalTrades = Value(totalTrades),
                WinningTrades = Value(winningTrades),
                LosingTrades = Value(losingTrades),
                LargestWinningTrade = Value(days.Length == 0 ? (decimal?) null : days.Max(s => Math.Max(s.LargestWinningTradeLong, s.LargestWinningTradeShort))),
                LargestLosingTrade = Value(days.Length == 0 ? (decimal?) null : days.Min(s => Math.Min(s.LargestLosingTradeLong, s.LargestLosingTradeShort))),
                AverageTrade = Value(totalTrades != 0 ? netProfit / totalTrades : (decimal?) null),
                TotalPipsWon = Value(totalPipsWon),
                AveragePipsWonPerTrade = Value(totalTrades != 0 ? totalPipsWon / totalTrades : (decimal?) null),
                AverageTradeDurationInSeconds = Value(totalTrades != 0 ? totalDuration / totalTrades : (decimal?) null),
                UsdVolumeTraded = Value(days.Sum(s => s.UsdVolumeTradedLong + s.UsdVolumeTradedShort)),
            };
        }

        /// <summary>
        /// Adds each day's net profit to the running balance in the order given and measures the
        /// fall from the highest balance so far. Example: start 1000, then days of +200 and -300.
        /// The balance goes to 1200 (the new peak) and then to 900, so the drawdown is
        /// (1200-900)/1200*100 = 25. It returns 0 for no days or a balance that never falls.
        /// </summary>
        private static decimal GetMaxDrawdown(IEnumerable<ISymbolDayStatistic> days, decimal balance)
        {
            decimal peak = balance;
            decimal maxDrawdown = 0;
            foreach (var day in days)
            {
                balance += day.PositiveNetProfitLong + day.PositiveNetProfitShort + day.NegativeNetProfitLong + day.NegativeNetProfitShort;
                peak = Math.Max(peak, balance);
                // A zero peak would throw on decimal division, and a negative peak is not
                // measured. With such a start, nothing is recorded until the balance rises above
                // zero.
                if (peak > 0)
                {
                    maxDrawdown = Math.Max(maxDrawdown, (peak - balance) / peak * 100);
                }
            }

            return maxDrawdown;
        }

        /// <summary>
        /// Wraps each figure in the value type that the aggregate exposes.
        /// </summary>
        private static AggregatedStatisticValue Value(decimal? value) => new AggregatedStatisticValue(value);

        /// <summary>
        /// Private holder that is filled only by the object initializer in Calculate.
        /// </summary>
        private sealed class AggregatedSymbolDayStatistic : IAggregatedSymbolDayStatistic
        {
            public AggregatedStatisticValue NetProfit { get; set; }
            public AggregatedStatisticValue ProfitFactor { get; set; }
            public AggregatedStatisticValue Commission { get; set; }
            public AggregatedStatisticValue MaxBalanceDrawdown { get; set; }
            public AggregatedStatisticValue TotalTrades { get; set; }
            public AggregatedStatisticValue WinningTrades { get; set; }
            public AggregatedStatisticValue LosingTrades { get; set; }
            public AggregatedStatisticValue LargestWinningTrade { get; set; }
            public AggregatedStatisticValue LargestLosingTrade { get; set; }
            public AggregatedStatisticValue AverageTrade { get; set; }
            public AggregatedStatisticValue TotalPipsWon { get; set; }
            public AggregatedStatisticValue AveragePipsWonPerTrade { get; set; }
            public AggregatedStatisticValue AverageTradeDurationInSeconds { get; set; }
            public AggregatedStatisticValue UsdVolumeTraded { get; set; }
        }
    }
}
