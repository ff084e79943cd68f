using Core.Container;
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
    /// <summary>The card's factory, also what the overview's main tab asks for to make the card.</summary>
    public interface ISymbolOverviewTradeStatisticsCardViewModelFactory : IFactory<ISymbolContext, ISymbolOverviewTradeStatisticsCardViewModel>
    {
        ISymbolOverviewTradeStatisticsCardViewModel Create(ISymbolContext symbolContext);
    }
}
