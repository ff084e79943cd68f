/*
 * Thin wrapper that forwards the symbol, trade side and size contexts to a container factory, so
 * callers get a market range view model bound to those contexts without depending on how it is
 * constructed.
 */
using Core.Container;
using Mobile.Domain.Context;
using Mobile.Domain.Traders;

namespace Mobile.ViewModels.Apps.TradeApp.Orders.CreateOrder
{
    public class CreateOrderMarketRangeViewModelFactory : ICreateOrderMarketRangeViewModelFactory
    {
        private readonly IFactory<ISymbolContext, IContext<TradeSide>, ISizeContext, ICreateOrderMarketRangeViewModel> _viewModelFactory;

        public CreateOrderMarketRangeViewModelFactory(IFactory<ISymbolContext, IContext<TradeSide>, ISizeContext, ICreateOrderMarketRangeViewModel> viewModelFactory)
        {
            _viewModelFactory = viewModelFactory;
        }

        public ICreateOrderMarketRangeViewModel Create(ISymbolContext symbolContext, IContext<TradeSide> tradeSideContext, ISizeContext sizeContext)
        {
            return _viewModelFactory.Create(symbolContext, tradeSideContext, sizeContext);
        }
    }
}
