/*
 * Translates one protobuf trader statistics message, covering a single symbol and day, into a
 * CopySymbolDayStatistic. It is exported under the Copy category as the ICopyStatisticTranslator.
 * Each field is copied one to one, with long and short sides kept apart. Monetary amounts are
 * scaled and the date is converted, while trade counts, pips and durations pass through unchanged.
 */
using Core.Container.Attributes;
using Core.Protobuf.Common.Extensions;
using Core.Protobuf.JavaMirror.Messages;
using Core.Tools.Time;
using Mobile.Infrastructure.Server.Statistic;

namespace Mobile.Infrastructure.Repositories.Copy
{
    [ExportWithCategory(nameof(Copy), typeof(ICopyStatisticTranslator))]
    public class CopyStatisticTranslator : ICopyStatisticTranslator
    {
        /// <summary>
        /// The message must not be null, since its members are read without a check. No totals,
        /// ratios or validation happen here, so a zero or negative value from the server reaches
        /// the result as is.
        /// </summary>
        public ISymbolDayStatistic Translate(ProtoJMTraderStatistics protoJMTraderStatistics)
        {
            // The date arrives as Unix milliseconds and UnixTimeFormatHelper turns it into a
            // DateTime. Profits, commissions and largest trades go through the message's
            // ToMoneyWithPrecision, which receives the message along with each raw value. The two
            // USD volume fields use ToMoneyFromCents instead, which is called on the value alone
            // and so does not depend on the message.
            var statistic = new CopySymbolDayStatistic(
                symbolId: protoJMTraderStatistics.SymbolId,
                date: UnixTimeFormatHelper.GetDateTimeFromMilliseconds(protoJMTraderStatistics.Date),
                positiveNetProfitLong: protoJMTraderStatistics.ToMoneyWithPrecision(protoJMTraderStatistics.PositiveNetProfitLong),
                negativeNetProfitLong: protoJMTraderStatistics.ToMoneyWithPrecision(protoJMTraderStatistics.NegativeNetProfitLong),
                positiveNetProfitShort: protoJMTraderStatistics.ToMoneyWithPrecision(protoJMTraderStatistics.PositiveNetProfitShort),
                negativeNetProfitShort: protoJMTraderStatistics.ToMoneyWithPrecision(protoJMTraderStatistics.NegativeNetProfitShort),
                commissionLong: protoJMTraderStatistics.ToMoneyWithPrecision(protoJMTraderStatistics.CommissionLong),
                commissionShort: protoJMTraderStatistics.ToMoneyWithPrecision(protoJMTraderStatistics.CommissionShort),
                winningTradesLong: protoJMTraderStatistics.WinningTradesLong,
                winningTradesShort: protoJMTraderStatistics.WinningTradesShort,
                largestWinningTradeLong: protoJMTraderStatistics.ToMoneyWithPrecision(protoJMTraderStatistics.LargestWinningTradeLong),
                largestWinningTradeShort: protoJMTraderStatistics.ToMoneyWithPrecision(protoJMTraderStatistics.LargestWinningTradeShort),
                losingTradesLong: protoJMTraderStatistics.LosingTradesLong,
                losingTradesShort: protoJMTraderStatistics.LosingTradesShort,
                largestLosingTradeLong: protoJMTraderStatistics.ToMoneyWithPrecision(protoJMTraderStatistics.LargestLosingTradeLong),
                largestLosingTradeShort: protoJMTraderStatistics.ToMoneyWithPrecision(protoJMTraderStatistics.LargestLosingTradeShort),
                totalPipsWonLong: protoJMTraderStatistics.TotalPipsWonLong,
                totalPipsWonShort: protoJMTraderStatistics.TotalPipsWonShort,
                averageTradeDurationLong: protoJMTraderStatistics.AverageTradeDurationLong,
                averageTradeDurationShort: protoJMTraderStatistics.AverageTradeDurationShort,
                usdVolumeTradedLong: protoJMTraderStatistics.UsdVolumeTradedLong.ToMoneyFromCents(),
                usdVolumeTradedShort: protoJMTraderStatistics.UsdVolumeTradedShort.ToMoneyFromCents());
            return statistic;
        }
    }
}
