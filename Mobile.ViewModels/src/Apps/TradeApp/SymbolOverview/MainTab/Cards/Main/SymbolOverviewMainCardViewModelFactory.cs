/*
 * Builds the main card of the symbol overview screen in one of two forms, quick trade or regular
 * trade. It is exported as one instance per application and gets its five collaborating factories
 * through the constructor. Each call passes the per-call symbol context and button statuses, plus
 * the factories that card needs, straight into a new card. The cards build their own size context,
 * persistence service, header and trade view model, so this factory keeps no per-symbol state
 * between calls.
 */
using Core.Container;
using Core.Container.Attributes;
using Core.Tools.Extensions;
using Mobile.Domain.Context;
using Mobile.Domain.Sizes;
using Mobile.ViewModels.Apps.TradeApp.Orders.CreateOrder.Persistence;
using Mobile.ViewModels.Apps.TradeApp.Orders.Sizes;
using Mobile.ViewModels.Symbols.Trade;
using Mobile.ViewModels.Symbols.Trade.QuickTrade;
using Mobile.ViewModels.Symbols.Trade.RegularTrade;

namespace Mobile.ViewModels.Apps.TradeApp.SymbolOverview.MainTab.Cards.Main
{
    [Export(typeof(ISymbolOverviewMainCardViewModelFactory), InstanceKind.SingleInstancePerApplication)]
    public class SymbolOverviewMainCardViewModelFactory : ISymbolOverviewMainCardViewModelFactory
    {
        private readonly ISizeContextFactory _sizeContextFactory;
        private readonly ISizePersistenceServiceFactory _sizePersistenceServiceFactory;
        private readonly ISymbolQuickTradeViewModelFactory _symbolQuickTradeViewModelFactory;
        /// <summary>
        /// The regular trade view model factory is a generic factory that takes only the symbol
        /// context, unlike the quick trade factory, which also needs a size context and a method
        /// name.
        /// </summary>
        private readonly IFactory<ISymbolContext, ISymbolRegularTradeViewModel> _symbolRegularTradeViewModelFactory;
        private readonly ISymbolTradeHeaderViewModelFactory _symbolTradeHeaderViewModelFactory;

        public SymbolOverviewMainCardViewModelFactory(ISizeContextFactory sizeContextFactory,
                                                      ISizePersistenceServiceFactory sizePersistenceServiceFactory,
                                                      IFactory<ISymbolContext, ISymbolRegularTradeViewModel> symbolRegularTradeViewModelFactory,
                                                      ISymbolQuickTradeViewModelFactory symbolQuickTradeViewModelFactory,
                                                      ISymbolTradeHeaderViewModelFactory symbolTradeHeaderViewModelFactory)
        {
            _sizeContextFactory = sizeContextFactory;
            _sizePersistenceServiceFactory = sizePersistenceServiceFactory;
            _symbolRegularTradeViewModelFactory = symbolRegularTradeViewModelFactory;
            _symbolQuickTradeViewModelFactory = symbolQuickTradeViewModelFactory;
            _symbolTradeHeaderViewModelFactory = symbolTradeHeaderViewModelFactory;
        }

        public ISymbolOverviewQuickTradeMainCardViewModel CreateForQuickTrade(ISymbolContext symbolContext, FavoriteButtonStatus favoriteButtonStatus, StatusButtonStatus statusButtonStatus, string methodName)
        {
            // A new card is built on every call, and methodName is passed only to this quick trade
            // form.
            return new SymbolOverviewQuickTradeMainCardViewModel(symbolContext, favoriteButtonStatus, statusButtonStatus, methodName, _symbolQuickTradeViewModelFactory, _sizeContextFactory, _sizePersistenceServiceFactory, _symbolTradeHeaderViewModelFactory);
        }

        public ISymbolOverviewRegularTradeMainCardViewModel CreateForRegularTrade(ISymbolContext symbolContext, FavoriteButtonStatus favoriteButtonStatus, StatusButtonStatus statusButtonStatus)
        {
            // The regular trade form takes no method name and gets the generic regular trade
            // factory in place of the quick trade one.
            return new SymbolOverviewRegularTradeMainCardViewModel(symbolContext, favoriteButtonStatus, statusButtonStatus, _symbolRegularTradeViewModelFactory, _sizeContextFactory, _sizePersistenceServiceFactory, _symbolTradeHeaderViewModelFactory);
        }
    }
}
