/*
 * Builds the stop loss view model for order entry from trade side, symbol, size and stop loss
 * contexts, a validator and an entry price source. In parameter order, the validator and the entry
 * price source sit between the trade side context and the other three contexts.
 */
using Mobile.Domain.Context;
using Mobile.Domain.Traders;
using Mobile.ViewModels.Apps.TradeApp.Orders.CreateOrder.Validation.StopLoss;
using Mobile.ViewModels.Apps.TradeApp.Orders.EntryPrices;

namespace Mobile.ViewModels.Apps.TradeApp.Orders.CreateOrder
{
    public interface ICreateOrderStopLossViewModelFactory
    {
        ICreateOrderStopLossViewModel Create(IContext<TradeSide> tradeSideContext,
            ISymbolStopLossViewModelValidator validator,
            IEntryPriceValueSource entryPriceValueSource,
            ISymbolContext symbolContext,
            ISizeContext sizeContext,
            IStopLossContext stopLossContext);
    }
}
