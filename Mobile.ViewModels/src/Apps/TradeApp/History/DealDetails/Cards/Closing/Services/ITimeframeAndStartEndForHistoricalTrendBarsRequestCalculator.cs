/*
 * Declares how to pick a trend-bar timeframe and a widened time range around a deal's dates. The
 * record carries the timeframe, the range bounds and the bar count limit for the historical
 * request.
 */
using System;
using System.Threading.Tasks;
using Core.Tools.Cancellation;
using Mobile.Domain;
using Mobile.Domain.TrendBars;

namespace Mobile.ViewModels.Apps.TradeApp.History.DealDetails.Cards.Closing.Services
{
    public interface ITimeframeAndDatesWithMarginForHistoricalTrendBarsRequestCalculator
    {
        Task<GetHistoricalTrendBarsRequestArguments> Calculate(DateTime fromDate, DateTime toDate, IPublicCancellationToken token);
    }

    public record GetHistoricalTrendBarsRequestArguments(TimeFrame TimeFrame, DateTime From, DateTime To, int CountLimit);
}
