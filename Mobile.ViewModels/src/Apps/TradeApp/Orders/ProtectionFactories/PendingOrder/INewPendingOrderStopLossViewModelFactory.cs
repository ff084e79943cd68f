/*
 * Creates a stop loss editor for new pending orders; unlike the market order factory, it also
 * takes an entry price context, as the last argument.
 */
using Mobile.Domain.Context;
using Mobile.Domain.Traders;
using Mobile.ViewModels.Apps.TradeApp.Orders.EntryPrices;
using Mobile.ViewModels.Controls.Base.StopLoss;

namespace Mobile.ViewModels.Apps.TradeApp.Orders.ProtectionFactories.PendingOrder
{
    public interface INewPendingOrderStopLossViewModelFactory
    {
        ISymbolStopLossViewModel Create( ISymbolContext symbolContext, ISizeContext sizeContext, IContext<TradeSide> tradeSideContext, IStopLossContext stopLossContext, IEntryPriceContext entryPriceContext);
    }
}
