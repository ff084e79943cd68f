/*
 * Market depth card contract exposing the depth items collection, trading availability, a flag for
 * whether depth is enabled for the symbol, and a command that navigates to the market depth page.
 */
using Mobile.ViewModels.Apps.TradeApp.MarketDepth;
using Mobile.ViewModels.Symbols.Info;
using Core.Binding.Core;

namespace Mobile.ViewModels.Apps.TradeApp.SymbolOverview.MainTab.Cards
{
    public interface ISymbolOverviewMarketDepthCardViewModel : ISymbolOverviewCardViewModel
    {
        IMobileCommand NavigateToMarketDepthPageCommand { get; }

        IMarketDepthItemsCollectionViewModel CollectionViewModel { get; }
        IMarketDepthTradingAvailabilityViewModel MarketDepthTradingAvailabilityViewModel { get; }
        bool IsEnabledForSymbol { get; }
    }
}
