/*
 * Builds market-order take-profit price limits. Each limit pairs the given symbol and trade-side
 * contexts with a minimal-distance source, which the injected distance factory creates from those
 * same contexts. The class is exported as transient, so each resolution gets its own factory.
 */
using Core.Container.Attributes;
using Mobile.Domain.Context;
using Mobile.Domain.Traders;
using Mobile.ViewModels.Apps.TradeApp.Orders.CreateOrder.Validation.TakeProfit;
using Mobile.ViewModels.Controls.Protections.PriceLimitValueSource;

namespace Mobile.ViewModels.Controls.Protections.Validation.Price
{
    /// <summary>
    /// Each call returns a new price limit measured from the symbol's market price by the minimal distance;
    /// the caller disposes it.
    /// </summary>
    [Export(InstanceKind.Transient, typeof(ITakeProfitPriceLimitValueSourceFactory))]
    public class TakeProfitPriceLimitValueSourceFactory : ITakeProfitPriceLimitValueSourceFactory
    {
        private readonly ITakeProfitMinDistanceValueSourceFactory _takeProfitMinDistanceValueSourceFactory;

        public TakeProfitPriceLimitValueSourceFactory(ITakeProfitMinDistanceValueSourceFactory takeProfitMinDistanceValueSourceFactory)
        {
            _takeProfitMinDistanceValueSourceFactory = takeProfitMinDistanceValueSourceFactory;
        }

        public IPriceLimitValueSource CreateForMarketOrder(ISymbolContext symbolContext, Mobile.Domain.Context.IContext<TradeSide> tradeSideContext)
        {
            // A new distance source is created on every call and passed into the new limit
            // together with the same two contexts, so no two limits share a distance source.
            return new TakeProfitMarketOrderPriceLimitValueSource(symbolContext, tradeSideContext,
                _takeProfitMinDistanceValueSourceFactory.CreateForMarketOrder(symbolContext, tradeSideContext));
        }
    }
}
