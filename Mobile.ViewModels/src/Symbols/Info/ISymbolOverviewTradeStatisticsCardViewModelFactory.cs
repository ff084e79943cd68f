/*
 * Creates a trade statistics card for one symbol context. The returned card is IDisposable, so
 * whoever holds it should dispose it.
 */
using Core.Container.Attributes;
using Mobile.Domain.Account;
using Mobile.Domain.Async;
using Mobile.Domain.Context;
using Mobile.Domain.Localization;
using Mobile.Domain.Statistic;
using Mobile.Domain.Time;
using Mobile.ViewModels.TradeWatch.Performance.ServerTradeStatistics;

namespace Mobile.ViewModels.Symbols.Info
{
    public interface ISymbolOverviewTradeStatisticsCardViewModelFactory
    {
        ISymbolOverviewTradeStatisticsCardViewModel Create(ISymbolContext symbolContext);
    }
}
