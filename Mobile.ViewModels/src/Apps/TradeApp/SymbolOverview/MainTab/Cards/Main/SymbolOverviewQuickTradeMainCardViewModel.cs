/*
 * Main card for quick trade, made of a trade header and a quick trade view model that share one
 * size context. The constructor first builds that size context for the QuickTrade group from the
 * symbol's current value, then a persistence service bound to it, then the two children. Activate
 * and Deactivate are forwarded to both children, trade view model first. Dispose releases the
 * children and then the persistence service, which this card owns.
 */
using Core.Container.Attributes;
using Mobile.Domain.Context;
using Mobile.Domain.Sizes;
using Mobile.ViewModels.Apps.TradeApp.Orders.CreateOrder.Persistence;
using Mobile.ViewModels.Apps.TradeApp.Orders.Sizes;
using Mobile.ViewModels.Base;
using Mobile.ViewModels.Symbols.Trade;
using Mobile.ViewModels.Symbols.Trade.QuickTrade;

namespace Mobile.ViewModels.Apps.TradeApp.SymbolOverview.MainTab.Cards.Main
{
    [Export(typeof(ISymbolOverviewQuickTradeMainCardViewModel))]
    public class SymbolOverviewQuickTradeMainCardViewModel : ViewModel, ISymbolOverviewQuickTradeMainCardViewModel
    {
        /// <summary>
        /// Nothing else in the card reads this field; it is kept so that Dispose can release the
        /// service.
        /// </summary>
        private readonly ISizePersistenceService _sizePersistenceService;

        public SymbolOverviewQuickTradeMainCardViewModel(ISymbolContext symbolContext,
                                                         FavoriteButtonStatus favoriteButtonStatus,
                                                         StatusButtonStatus statusButtonStatus,
                                                         string methodName,
                                                         ISymbolQuickTradeViewModelFactory symbolQuickTradeViewModelFactory,
                                                         ISizeContextFactory sizeContextFactory,
                                                         ISizePersistenceServiceFactory sizePersistenceServiceFactory,
                                                         ISymbolTradeHeaderViewModelFactory symbolTradeHeaderViewModelFactory)
        {
            // The symbol value is read once here, and the QuickTrade group keeps these sizes apart
            // from the regular trade card's sizes.
            var sizeContext = sizeContextFactory.Create(symbolContext.Value, DefaultOrderSizeGroup.QuickTrade);
            _sizePersistenceService = sizePersistenceServiceFactory.Create(sizeContext, symbolContext);
            // The header and the trade view model receive the same size context instance, so both
            // work on one order size.
            SymbolTradeHeaderViewModel = symbolTradeHeaderViewModelFactory.Create(symbolContext, sizeContext, favoriteButtonStatus, statusButtonStatus);
            TradeViewModel = symbolQuickTradeViewModelFactory.Create(symbolContext, sizeContext, methodName);
        }

        public ISymbolTradeHeaderViewModel SymbolTradeHeaderViewModel { get; }
        public ISymbolQuickTradeViewModel TradeViewModel { get; }

        public void Activate()
        {
            TradeViewModel.Activate();
            SymbolTradeHeaderViewModel.Activate();
        }

        public void Deactivate()
        {
            TradeViewModel.Deactivate();
            SymbolTradeHeaderViewModel.Deactivate();
        }

        public void Dispose()
        {
            TradeViewModel.Dispose();
            SymbolTradeHeaderViewModel.Dispose();
            // The persistence service is released last, after both view models that use its size
            // context.
            _sizePersistenceService.Dispose();
        }
    }
}
