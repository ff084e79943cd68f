/*
 * Waits until the deal source is ready, loads the period's closing deals, keeps one symbol's deals
 * with a non-zero closed size, and hands per-day groups plus a starting balance to the statistic
 * calculator. Each day is a private DayStatistic that computes its figures from its deal arrays on
 * every read and caches nothing. The change event comes from the deal execution subscription, so
 * callers query again rather than receive new figures.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Core.Tools.Cancellation;
using Core.Tools.Tasks;
using Mobile.Domain.Deals;
using Mobile.Domain.Extensions;
using Mobile.Domain.Statistic;
using Mobile.Domain.Time;
using Mobile.Domain.Traders;
using Mobile.Infrastructure.Server.Repositories.Deals;

namespace Mobile.Infrastructure.Server.Statistic
{
    /// <summary>
    /// Aggregates a symbol's day statistics over a period. No server message sends them, so each day's statistic is
    /// made from the account's closing deals of the symbol on that day: a closed buy position counts as long, a closed
    /// sell as short. The drawdown starts from the balance before the period's first deal. StatisticChanged is raised
    /// when a deal comes in.
    /// </summary>
    public sealed class SymbolDayStatisticAggregator : ISymbolDayStatisticAggregator
    {
        private readonly ISymbolDayStatisticCalculator _calculator;
        private readonly IClosingLightDealItemSource _closingLightDealItemSource;

        public SymbolDayStatisticAggregator(ISymbolDayStatisticCalculator calculator, IClosingLightDealItemSource closingLightDealItemSource,
            IDealProtoExecutionEventSubscription dealProtoExecutionEventSubscription)
        {
            _calculator = calculator;
            _closingLightDealItemSource = closingLightDealItemSource;
            // Every received deal raises StatisticChanged, whatever its symbol; the handler never
            // reads the deal.
            dealProtoExecutionEventSubscription.Received += deal => StatisticChanged?.Invoke();
        }

        public event Action StatisticChanged;

        public async Task<IAggregatedSymbolDayStatistic> GetAggregatedStatisticAsync(Period period, long symbolId,
            IPublicCancellationToken cancellationToken)
        {
            // Loading waits until the deal source is ready, using the same cancellation token.
            await _closingLightDealItemSource.ReadyAsync(cancellationToken);
            var loaded = await _closingLightDealItemSource.LoadAsync(period.From, period.To, cancellationToken);
            // A result that isn't Ok yields no deals, so the calculator receives an empty day list
            // and a null starting balance. Deals whose closed size is null or zero are excluded.
            var deals = (loaded as Ok<IReadOnlyCollection<IClosingLightDeal>>)?.Value
                .Where(deal => deal.Symbol?.Id == symbolId && deal.ClosedSize is { IsZero: false })
                .OrderBy(deal => deal.ExecutionTimeUtc).ToArray() ?? Array.Empty<IClosingLightDeal>();
            // Deals are already ordered by execution time, so this takes the earliest deal that
            // reports a balance.
            var first = deals.FirstOrDefault(deal => deal.Balance.HasValue);
            // The balance after that deal minus its net profit. For example, a balance of 10,250
            // after a deal netting 250 gives 10,000.
            var initialBalance = first == null ? null : first.Balance - first.NetProfit;
            // Days are grouped by the UTC date of execution, so a day without deals has no entry.
            return _calculator.Calculate(deals.GroupBy(deal => deal.ExecutionTimeUtc.Date).Select(day => new DayStatistic(symbolId, day.Key, day.ToArray())).ToArray(),
                initialBalance);
        }

        /// <summary>
        /// Implements ISymbolDayStatistic over one day's deals, which are split into sides once in
        /// the constructor; every property enumerates its array again.
        /// </summary>
        private sealed class DayStatistic : ISymbolDayStatistic
        {
            private readonly IClosingLightDeal[] _longs;
            private readonly IClosingLightDeal[] _shorts;

            public DayStatistic(long symbolId, DateTime date, IClosingLightDeal[] deals)
            {
                SymbolId = symbolId;
                Date = date;
                // A closing deal trades against its position: a sell closes a long position.
                _longs = deals.Where(deal => deal.TradeSide == TradeSide.Sell).ToArray();
                _shorts = deals.Where(deal => deal.TradeSide == TradeSide.Buy).ToArray();
            }

            public long SymbolId { get; }
            public DateTime Date { get; }
            public decimal PositiveNetProfitLong => _longs.Where(deal => deal.NetProfit > 0).Sum(deal => deal.NetProfit);
            public decimal NegativeNetProfitLong => _longs.Where(deal => deal.NetProfit < 0).Sum(deal => deal.NetProfit);
            public decimal PositiveNetProfitShort => _shorts.Where(deal => deal.NetProfit > 0).Sum(deal => deal.NetProfit);
            public decimal NegativeNetProfitShort => _shorts.Where(deal => deal.NetProfit < 0).Sum(deal => deal.NetProfit);
            public decimal CommissionLong => _longs.Sum(Commission);
            public decimal CommissionShort => _shorts.Sum(Commission);
            public long WinningTradesLong => _longs.Count(deal => deal.NetProfit > 0);
            public long WinningTradesShort => _shorts.Count(deal => deal.NetProfit > 0);
            /// <summary>
            /// DefaultIfEmpty makes the result 0 when a side has no winning deal. The losing
            /// counterparts use Min, so the largest loss is the most negative value.
            /// </summary>
            public decimal LargestWinningTradeLong => _longs.Select(deal => deal.NetProfit).Where(profit => profit > 0).DefaultIfEmpty().Max();
            public decimal LargestWinningTradeShort => _shorts.Select(deal => deal.NetProfit).Where(profit => profit > 0).DefaultIfEmpty().Max();
            /// <summary>
            /// Counts every deal that isn't winning, so a deal with a net profit of exactly zero
            /// counts as losing while adding nothing to the negative sum.
            /// </summary>
            public long LosingTradesLong => _longs.Length - WinningTradesLong;
            public long LosingTradesShort => _shorts.Length - WinningTradesShort;
            public decimal LargestLosingTradeLong => _longs.Select(deal => deal.NetProfit).Where(profit => profit < 0).DefaultIfEmpty().Min();
            public decimal LargestLosingTradeShort => _shorts.Select(deal => deal.NetProfit).Where(profit => profit < 0).DefaultIfEmpty().Min();
            /// <summary>
            /// For a long, entry 1.1000 and exit 1.1050 with a pip size of 0.0001 give 50. Shorts
            /// pass -1, so entry 1.1050 and exit 1.1000 also give 50. Deals missing either price,
            /// or with a non-positive pip size, add 0.
            /// </summary>
            public decimal TotalPipsWonLong => _longs.Sum(deal => Pips(deal, 1));
            public decimal TotalPipsWonShort => _shorts.Sum(deal => Pips(deal, -1));
            public decimal AverageTradeDurationLongInSeconds => AverageSeconds(_longs);
            public decimal AverageTradeDurationShortInSeconds => AverageSeconds(_shorts);
            /// <summary>
            /// Closed volume multiplied by the deal's base-to-USD conversion rate.
            /// </summary>
            public decimal UsdVolumeTradedLong => _longs.Sum(deal => deal.ClosedSize.Volume * deal.BaseToUsdConversionRate);
            public decimal UsdVolumeTradedShort => _shorts.Sum(deal => deal.ClosedSize.Volume * deal.BaseToUsdConversionRate);

            /// <summary>
            /// A deal without commissions adds 0; otherwise its broker, partner and copy-trading
            /// commissions are summed.
            /// </summary>
            private static decimal Commission(IClosingLightDeal deal) =>
                deal.Commissions == null ? 0m : deal.Commissions.BrokerCommission + deal.Commissions.PartnerCommission + deal.Commissions.CopyTradingCommission;

            /// <summary>The pips from the position's entry to the deal's price, in the position's direction (1 long, -1 short).</summary>
            private static decimal Pips(IClosingLightDeal deal, int direction) =>
                deal.EntryPrice.HasValue && deal.ExecutionPrice.HasValue && deal.Symbol.DigitsInfo.PipSize > 0
                    ? direction * (deal.ExecutionPrice.Value - deal.EntryPrice.Value) / deal.Symbol.DigitsInfo.PipSize
                    : 0m;

            /// <summary>
            /// Time from position open to the closing execution, averaged as double and then
            /// converted to decimal. An empty side gives 0, because Average would throw on an empty
            /// sequence.
            /// </summary>
            private static decimal AverageSeconds(IClosingLightDeal[] deals) =>
                deals.Length == 0 ? 0m : (decimal)deals.Average(deal => (deal.ExecutionTimeUtc - deal.PositionOpenTime).TotalSeconds);
        }
    }
}
