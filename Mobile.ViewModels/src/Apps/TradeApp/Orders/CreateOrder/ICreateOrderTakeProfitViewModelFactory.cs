/*
 * Builds the take profit view model from symbol, size, trade side and take profit contexts,
 * followed by a validator and an entry price source. This parameter order differs from the stop
 * loss factory's.
 */
using Mobile.Domain.Context;
using Mobile.Domain.Traders;
using Mobile.ViewModels.Apps.TradeApp.Orders.CreateOrder.Validation.TakeProfit;
using Mobile.ViewModels.Apps.TradeApp.Orders.EntryPrices;

namespace Mobile.ViewModels.Apps.TradeApp.Orders.CreateOrder
{
    public interface ICreateOrderTakeProfitViewModelFactory
    {
        ICreateOrderTakeProfitViewModel Create(ISymbolContext symbolContext, ISizeContext sizeContext, IContext<TradeSide> tradeSideContext, ITakeProfitContext takeProfitContext, ISymbolTakeProfitViewModelValidator validator, IEntryPriceValueSource entryPriceValueSource);
    }
}
