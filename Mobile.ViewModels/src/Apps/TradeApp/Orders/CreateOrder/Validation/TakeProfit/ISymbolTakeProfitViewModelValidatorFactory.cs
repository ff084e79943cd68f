using Mobile.Domain.Context;
using Mobile.Domain.Traders;
using Mobile.ViewModels.Apps.TradeApp.Orders.EntryPrices;

namespace Mobile.ViewModels.Apps.TradeApp.Orders.CreateOrder.Validation.TakeProfit
{
    public interface ISymbolTakeProfitViewModelValidatorFactory
    {
        /// <summary>Checks the take profit against the current market price of the trade side.</summary>
        ISymbolTakeProfitViewModelValidator CreateValidatorForMarketOrder(ISymbolContext symbolContext, IContext<TradeSide> tradeSideContext);

        /// <summary>Checks the take profit against the entry price the user set.</summary>
        ISymbolTakeProfitViewModelValidator CreateValidatorForPendingOrder(ISymbolContext symbolContext, IContext<TradeSide> tradeSideContext, IEntryPriceContext entryPriceContext);
    }
}
