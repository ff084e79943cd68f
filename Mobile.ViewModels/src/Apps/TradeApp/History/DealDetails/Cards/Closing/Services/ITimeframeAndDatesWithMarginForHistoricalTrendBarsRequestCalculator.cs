/*
 * Asynchronously turns a from/to date range into GetHistoricalTrendBarsRequestArguments, and can
 * be cancelled; the result is annotated ItemNotNull.
 */
using System;
using Core.Tools.Cancellation;
using JetBrains.Annotations;

namespace Mobile.ViewModels.Apps.TradeApp.History.DealDetails.Cards.Closing.Services
{
    public interface ITimeframeAndDatesWithMarginForHistoricalTrendBarsRequestCalculator
    {
        [ItemNotNull]
        System.Threading.Tasks.Task<GetHistoricalTrendBarsRequestArguments> Calculate(DateTime fromDate, DateTime toDate, IPublicCancellationToken token);
    }
}
