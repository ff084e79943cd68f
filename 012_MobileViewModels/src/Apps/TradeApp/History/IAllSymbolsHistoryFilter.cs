using System;
using Core.Tools.Extensions;
using Mobile.Domain.Application.Ready;
using Mobile.Domain.Deals;
using Mobile.Domain.Repositories.Collections.Filtering;
using Mobile.Domain.Trade.History;

namespace Mobile.ViewModels.Apps.TradeApp.History
{
    public interface IAllSymbolsHistoryFilter : IDisposable
    {
        bool MatchesTheFilter(IClosingLightDeal item);
        event Action Changed;
    }
}
