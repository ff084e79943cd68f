/*
 * Main card for regular trade, the counterpart of the quick trade card. Its size context uses the
 * RegularTrade group and is shared with the header and the persistence service. The regular trade
 * view model is built from the symbol context alone and so does not get that size context.
 * Activate and Deactivate reach only the header, while Dispose releases the trade view model, the
 * header and then the persistence service.
 */
using Core.Container;
using Core.Container.Attributes;
using Mobile.Domain.Context;
using Mobile.Domain.Sizes;
using Mobile.ViewModels.Apps.TradeApp.Orders.CreateOrder.Persistence;
using Mobile.ViewModels.Apps.TradeApp.Orders.Sizes;
using Mobile.ViewModels.Base;
using Mobile.ViewModels.Symbols.Trade;
using Mobile.ViewModels.Symbols.Trade.RegularTrade;

namespace Mobile.ViewModels.Apps.TradeApp.SymbolOverview.MainTab.Cards.Main
{
    [Export(typeof(ISymbolOverviewRegularTradeMainCardViewModel))]
    public class SymbolOverviewRegularTradeMainCardViewModel : ViewModel, ISymbolOverviewRegularTradeMainCardViewModel
    {
        private readonly ISizePersistenceService _sizePersistenceService;

        public SymbolOverviewRegularTradeMainCardViewModel(ISymbolContext symbolContext,
                                                           FavoriteButtonStatus favoriteButtonStatus,
                                                           StatusButtonStatus statusButtonStatus,
                                                           IFactory<ISymbolContext, ISymbolRegularTradeViewModel> symbolRegularTradeViewModelFactory,
                                                           ISizeContextFactory sizeContextFactory,
                                                           ISizePersistenceServiceFactory sizePersistenceServiceFactory,
                                                           ISymbolTradeHeaderViewModelFactory symbolTradeHeaderViewModelFactory)
        {
            // The symbol value is read once at construction to build the size context for the
            // RegularTrade group.
            var sizeContext = sizeContextFactory.Create(symbolContext.Value, DefaultOrderSizeGroup.RegularTrade);
            _sizePersistenceService = sizePersistenceServiceFactory.Create(sizeContext, symbolContext);

            SymbolTradeHeaderViewModel = symbolTradeHeaderViewModelFactory.Create(symbolContext, sizeContext, favoriteButtonStatus, statusButtonStatus);
            // Only the symbol context is passed, so this view model does not get the card's size
            // context.
            TradeViewModel = symbolRegularTradeViewModelFactory.Create(symbolContext);
        }

        public ISymbolTradeHeaderViewModel SymbolTradeHeaderViewModel { get; }
        public ISymbolRegularTradeViewModel TradeViewModel { get; }

        public void Activate()
        {
            // Only the header is activated; the trade view model is not activated or deactivated
            // by this card.
            SymbolTradeHeaderViewModel.Activate();
        }

        public void Deactivate()
        {
            SymbolTradeHeaderViewModel.Deactivate();
        }

        public void Dispose()
        {
            TradeViewModel.Dispose();
            SymbolTradeHeaderViewModel.Dispose();
            // The persistence service is released after the view models that depend on the same
            // size context.
            _sizePersistenceService.Dispose();
        }
    }
}
