/*
 * Creates a blotter trade view model for a symbol context and a trade side, tagged with a method
 * name.
 */
using Mobile.Domain.Context;
using Mobile.Domain.Traders;

namespace Mobile.ViewModels.Apps.Blotter.Items.Trade
{
    public interface ITradeViewModelFactory
    {
        IBlotterTradeViewModel Create(ISymbolContext symbolContext, TradeSide tradeSide, string methodName);
    }
}
