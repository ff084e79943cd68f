/*
 * Builds market-order stop-loss price limits by asking the injected minimal-distance factory for a
 * distance source, wrapping it in a NegatedDistanceValueSource, and passing that with the symbol
 * and trade-side contexts to a new StopLossMarketOrderPriceLimitValueSource.
 */
using Core.Container.Attributes;
using Mobile.Domain.Context;
using Mobile.Domain.Traders;
using Mobile.ViewModels.Apps.TradeApp.Orders.CreateOrder.Validation.StopLoss;
using Mobile.ViewModels.Controls.Protections.PriceLimitValueSource;

namespace Mobile.ViewModels.Controls.Protections.Validation.Price
{
    /// <summary>
    /// Each call returns a new price limit measured from the symbol's market price by the minimal distance, against the trade;
    /// the caller disposes it.
    /// </summary>
    [Export(InstanceKind.Transient, typeof(IStopLossPriceLimitValueSourceFactory))]
    public class StopLossPriceLimitValueSourceFactory : IStopLossPriceLimitValueSourceFactory
    {
        private readonly IStopLossMinDistanceValueSourceFactory _stopLossMinDistanceValueSourceFactory;

        public StopLossPriceLimitValueSourceFactory(IStopLossMinDistanceValueSourceFactory stopLossMinDistanceValueSourceFactory)
        {
            _stopLossMinDistanceValueSourceFactory = stopLossMinDistanceValueSourceFactory;
        }

        public IPriceLimitValueSource CreateForMarketOrder(ISymbolContext symbolContext, Mobile.Domain.Context.IContext<TradeSide> tradeSideContext)
        {
            // The same symbol and trade-side contexts go to both the distance source and the
            // limit, so both follow one symbol and one side.
            return new StopLossMarketOrderPriceLimitValueSource(symbolContext, tradeSideContext,
                new NegatedDistanceValueSource(_stopLossMinDistanceValueSourceFactory.CreateForMarketOrder(symbolContext, tradeSideContext)));
        }
    }
}
