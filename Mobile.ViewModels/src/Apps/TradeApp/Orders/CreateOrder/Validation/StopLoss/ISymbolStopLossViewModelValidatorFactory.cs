using Mobile.Domain.Context;
using Mobile.Domain.Traders;
using Mobile.ViewModels.Apps.TradeApp.Orders.EntryPrices;

namespace Mobile.ViewModels.Apps.TradeApp.Orders.CreateOrder.Validation.StopLoss
{
    public interface ISymbolStopLossViewModelValidatorFactory
    {
        /// <summary>Checks the stop loss against the current market price of the trade side.</summary>
        ISymbolStopLossViewModelValidator CreateMarketOrderValidator(ISymbolContext symbolContext, IContext<TradeSide> tradeSideContext);

        /// <summary>Checks the stop loss against the entry price the user set.</summary>
        ISymbolStopLossViewModelValidator CreateNewPendingOrderValidator(ISymbolContext symbolContext, IContext<TradeSide> tradeSideContext, IEntryPriceContext entryPriceContext);
    }
}
