using Mobile.Domain.Context;
using Mobile.Domain.Traders;
using Mobile.Domain.ValueSources;
using Mobile.ViewModels.Apps.TradeApp.Orders.EntryPrices;

namespace Mobile.ViewModels.Apps.TradeApp.Orders.CreateOrder.Validation.TakeProfit
{
    public interface ITakeProfitMinDistanceValueSourceFactory
    {
        /// <summary>Measured from the market price of the trade side.</summary>
        IValueSourcePerDependency<decimal?> CreateForMarketOrder(ISymbolContext symbolContext, Mobile.Domain.Context.IContext<TradeSide> tradeSideContext);

        /// <summary>Measured from the entry price the user set.</summary>
        IValueSourcePerDependency<decimal?> CreateForPendingOrder(ISymbolContext symbolContext, IEntryPriceContext entryPriceContext);
    }
}
