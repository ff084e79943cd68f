/*
 * All-symbols history filter: tests whether a closing deal matches and raises Changed; disposable.
 */
using System;
using Mobile.Domain.Deals;
using Mobile.Domain.Trade.History;

namespace Mobile.ViewModels.Apps.TradeApp.History
{
    public interface IAllSymbolsHistoryFilter : IHistoryFilter, IDisposable
    {
        bool MatchesTheFilter(IClosingLightDeal item);
        event Action Changed;
    }
}
