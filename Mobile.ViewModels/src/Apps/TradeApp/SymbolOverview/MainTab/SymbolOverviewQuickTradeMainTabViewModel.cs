/*
 * Provides the overview main tab whose main card is built for quick trading, on top of the nine
 * cards inherited from the base. The main card is created in the constructor, unlike the other
 * cards, which wait for InitializeCards, so it exists as soon as the tab does. Activation turns
 * the card on after the base marks the tab active, and deactivation turns it off before the base
 * clears the flag. Dispose releases the main card and then the inherited cards.
 */
using System;
using Core.Container;
using Core.Container.Attributes;
using Mobile.Domain.Context;
using Mobile.ViewModels.Apps.TradeApp.SymbolOverview.MainTab.Cards;
using Mobile.ViewModels.Apps.TradeApp.SymbolOverview.MainTab.Cards.Autochartists;
using Mobile.ViewModels.Apps.TradeApp.SymbolOverview.MainTab.Cards.Details;
using Mobile.ViewModels.Apps.TradeApp.SymbolOverview.MainTab.Cards.Main;
using Mobile.ViewModels.Symbols.Info;
using Mobile.ViewModels.Symbols.Trade;

namespace Mobile.ViewModels.Apps.TradeApp.SymbolOverview.MainTab
{
    /// <summary>
    /// The overview tab whose main card trades with the quick trade panel; the card trades only
    /// while the tab is active.
    /// </summary>
    [Export(InstanceKind.Transient, typeof(ISymbolOverviewQuickTradeMainTabViewModel), typeof(SymbolOverviewQuickTradeMainTabViewModel))]
    public sealed class SymbolOverviewQuickTradeMainTabViewModel : SymbolOverviewMainTabViewModelBase, ISymbolOverviewQuickTradeMainTabViewModel
    {
        public SymbolOverviewQuickTradeMainTabViewModel(
            ISymbolContext symbolContext,
            ISymbolOverviewMainCardViewModelFactory mainCardViewModelFactory,
            IFactory<ISymbolContext, ISymbolOverviewChartCardViewModel> chartCardFactory,
            IFactory<ISymbolContext, ISymbolOverviewSentimentsCardViewModel> sentimentsCardFactory,
            IFactory<ISymbolContext, ISymbolOverviewNewsCardViewModel> newsCardFactory,
            IFactory<ISymbolContext, ISymbolOverviewSymbolDescriptionCardViewModel> descriptionCardFactory,
            IFactory<ISymbolContext, ISymbolOverviewAutochartistsCardViewModel> autochartistsCardFactory,
            IFactory<ISymbolContext, ISymbolOverviewDetailsCardViewModel> detailsCardFactory,
            ISymbolOverviewTradeStatisticsCardViewModelFactory tradeStatisticsCardFactory,
            ISymbolOverviewMarketHoursCardViewModelFactory marketHoursCardFactory,
            ISymbolOverviewLeverageCardViewModelFactory leverageCardFactory)
            : base(symbolContext, chartCardFactory, sentimentsCardFactory, newsCardFactory, descriptionCardFactory,
                autochartistsCardFactory, detailsCardFactory, tradeStatisticsCardFactory, marketHoursCardFactory, leverageCardFactory)
        {
            // Favorite and status buttons are both enabled; the "SymbolOverview" argument is the
            // same literal the base returns as AnalyticScreenId.
            SymbolOverviewMainCardViewModel = mainCardViewModelFactory.CreateForQuickTrade(symbolContext, FavoriteButtonStatus.Enabled, StatusButtonStatus.Enabled, "SymbolOverview");
        }

        public ISymbolOverviewQuickTradeMainCardViewModel SymbolOverviewMainCardViewModel { get; }

        /// <summary>
        /// Activation order is base first, then card, so IsActive is already true when the card
        /// starts.
        /// </summary>
        public override void OnActivated()
        {
            base.OnActivated();
            SymbolOverviewMainCardViewModel.Activate();
        }

        public override void OnDeactivated()
        {
            // The reverse order of OnActivated: the card stops while IsActive is still true.
            SymbolOverviewMainCardViewModel.Deactivate();
            base.OnDeactivated();
        }

        /// <summary>
        /// The main card is released only if it implements IDisposable; the base then releases the
        /// other nine.
        /// </summary>
        public override void Dispose()
        {
            (SymbolOverviewMainCardViewModel as IDisposable)?.Dispose();
            base.Dispose();
        }
    }
}
