using Mobile.Domain.Symbols;
using Mobile.Domain.Trade;
using Mobile.Domain.Traders;

namespace Mobile.ViewModels.Apps.TradeApp.Orders.CreateOrder.Validation
{
    public interface IEntryPriceValidator
    {
        /// <summary>
        /// An error text when the entry price of a pending order is missing or would fill at once;
        /// null when it is valid.
        /// </summary>
        string GetErrorOrNull(ISymbol symbol, TradeSide tradeSide, PendingOrderType pendingOrderType, decimal? entryPrice);
    }
}
