using Core.Container.Attributes;
using Core.Protobuf.Common.Extensions;
using Core.Protobuf.JavaMirror.Messages;
using Core.Tools.Time;
using Mobile.Infrastructure.Server.Statistic;

namespace Mobile.Infrastructure.Repositories.Copy
{
    /// <summary>
    /// Registered under the Copy category, so consumers must resolve it by that category.
    /// </summary>
    [ExportWithCategory(nameof(Copy), typeof(ICopyStatisticTranslator))]
    public class CopyStatisticTranslator : ICopyStatisticTranslator
    {
        /// <summary>
        /// Maps one day of per-symbol trader statistics into a domain object. Each Long/Short proto
        /// field goes to the long/short parameter. These share types, so a swap would compile
        /// silently.
        /// </summary>
        public ISymbolDayStatistic Translate(ProtoJMTraderStatistics protoJMTraderStatistics)
        {
            // Date is read as Unix time in milliseconds. Money amounts are scaled with the
            // message's own precision. Counts, pips and durations pass through unconverted.
            var statistic = new CopySymbolDayStatistic(
                symbolId: protoJMTraderStatistics.SymbolId,
                time: UnixTimeFormatHelper.GetDateTimeFromMilliseconds(protoJMTraderStatistics.Date),
                positiveLongNetProfit: protoJMTraderStatistics.ToMoneyWithPrecision(protoJMTraderStatistics.PositiveNetProfitLong),
                negativeLongNetProfit: protoJMTraderStatistics.ToMoneyWithPrecision(protoJMTraderStatistics.NegativeNetProfitLong),
                positiveShortNetProfit: protoJMTraderStatistics.ToMoneyWithPrecision(protoJMTraderStatistics.PositiveNetProfitShort),
                negativeShortNetProfit: protoJMTraderStatistics.ToMoneyWithPrecision(protoJMTraderStatistics.NegativeNetProfitShort),
                longCommission: protoJMTraderStatistics.ToMoneyWithPrecision(protoJMTraderStatistics.CommissionLong),
                shortCommission: protoJMTraderStatistics.ToMoneyWithPrecision(protoJMTraderStatistics.CommissionShort),
                longWinningTradesCount: protoJMTraderStatistics.WinningTradesLong,
                shortWinningTradesCount: protoJMTraderStatistics.WinningTradesShort,
                largestLongWinningTrade: protoJMTraderStatistics.ToMoneyWithPrecision(protoJMTraderStatistics.LargestWinningTradeLong),
                largestShortWinningTrade: protoJMTraderStatistics.ToMoneyWithPrecision(protoJMTraderStatistics.LargestWinningTradeShort),
                longLosingTradesCount: protoJMTraderStatistics.LosingTradesLong,
                shortLosingTradesCount: protoJMTraderStatistics.LosingTradesShort,
                largestLongLosingTrade: protoJMTraderStatistics.ToMoneyWithPrecision(protoJMTraderStatistics.LargestLosingTradeLong),
                largestShortLosingTrade: protoJMTraderStatistics.ToMoneyWithPrecision(protoJMTraderStatistics.LargestLosingTradeShort),
                longTotalPipsWonInDay: protoJMTraderStatistics.TotalPipsWonLong,
                shortTotalPipsWonInDay: protoJMTraderStatistics.TotalPipsWonShort,
                longAverageDuration: protoJMTraderStatistics.AverageTradeDurationLong,
                shortAverageDuration: protoJMTraderStatistics.AverageTradeDurationShort,
                longUsdVolumeTraded: protoJMTraderStatistics.UsdVolumeTradedLong.ToMoneyFromCents(),
                shortUsdVolumeTraded: protoJMTraderStatistics.UsdVolumeTradedShort.ToMoneyFromCents());
            return statistic;
        }
    }
}
