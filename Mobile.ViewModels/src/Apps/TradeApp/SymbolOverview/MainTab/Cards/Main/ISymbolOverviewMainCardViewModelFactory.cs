/*
 * Creates main card view models for a symbol context in two variants, quick trade and regular
 * trade, both taking the favorite and status button states.
 */
using Mobile.Domain.Context;
using Mobile.ViewModels.Symbols.Trade;

namespace Mobile.ViewModels.Apps.TradeApp.SymbolOverview.MainTab.Cards.Main
{
    public interface ISymbolOverviewMainCardViewModelFactory
    {
        /// <summary>
        /// Only the quick-trade variant also takes a method name string.
        /// </summary>
        ISymbolOverviewQuickTradeMainCardViewModel CreateForQuickTrade(
            ISymbolContext symbolContext,
            FavoriteButtonStatus favoriteButtonStatus,
            StatusButtonStatus statusButtonStatus,
            string methodName);

        ISymbolOverviewRegularTradeMainCardViewModel CreateForRegularTrade(
            ISymbolContext symbolContext,
            FavoriteButtonStatus favoriteButtonStatus,
            StatusButtonStatus statusButtonStatus);
    }
}
