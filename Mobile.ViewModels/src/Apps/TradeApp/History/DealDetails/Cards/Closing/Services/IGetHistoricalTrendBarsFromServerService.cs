/*
 * Fetches trend bars for a symbol and time frame between the from and to dates with a count limit,
 * and returns them as a list; the request can be cancelled by token.
 */
using System;
using System.Collections.Generic;
using Core.Tools.Cancellation;
using Mobile.Domain.Symbols;
using Mobile.Domain.TrendBars;

namespace Mobile.ViewModels.Apps.TradeApp.History.DealDetails.Cards.Closing.Services
{
    public interface IGetHistoricalTrendBarsFromServerService
    {
        System.Threading.Tasks.Task<List<TrendBar>> GetHistoricalTrendBarsFromServer(ISymbol symbol, TimeFrame timeFrame, DateTime from, DateTime to, int countLimit,
            IPublicCancellationToken cancellationToken);
    }
}
