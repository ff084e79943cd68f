/*
 * Builds guaranteed stop-loss price limits for market orders. Its single dependency is the minimal
 * distance factory. Each call wraps a new minimal distance source in NegatedDistanceValueSource
 * and passes it, with the contexts, to GuaranteedStopLossMarketOrderPriceLimitValueSource.
 */
using Core.Container.Attributes;
using Mobile.Domain.Context;
using Mobile.Domain.Traders;
using Mobile.ViewModels.Apps.TradeApp.Orders.CreateOrder.Validation.Gsl;
using Mobile.ViewModels.Controls.Protections.PriceLimitValueSource;

namespace Mobile.ViewModels.Controls.Protections.Validation.Price
{
    /// <summary>
    /// Each call returns a new price limit measured from the symbol's market price by the minimal distance, against the trade;
    /// the caller disposes it.
    /// </summary>
    [Export(InstanceKind.Transient, typeof(IGslPriceLimitValueSourceFactory))]
    public class GslPriceLimitValueSourceFactory : IGslPriceLimitValueSourceFactory
    {
        /// <summary>
        /// Builds the minimal distance that each limit is measured by.
        /// </summary>
        private readonly IGuaranteedStopLossMinDistanceValueSourceFactory _guaranteedStopLossMinDistanceValueSourceFactory;

        public GslPriceLimitValueSourceFactory(IGuaranteedStopLossMinDistanceValueSourceFactory guaranteedStopLossMinDistanceValueSourceFactory)
        {
            _guaranteedStopLossMinDistanceValueSourceFactory = guaranteedStopLossMinDistanceValueSourceFactory;
        }

        public IPriceLimitValueSource CreateForMarketOrder(ISymbolContext symbolContext, Mobile.Domain.Context.IContext<TradeSide> tradeSideContext)
        {
            // Only the wrapper, held by the returned limit, references the new distance source;
            // this factory keeps neither.
            return new GuaranteedStopLossMarketOrderPriceLimitValueSource(symbolContext, tradeSideContext,
                new NegatedDistanceValueSource(_guaranteedStopLossMinDistanceValueSourceFactory.CreateForMarketOrder(symbolContext, tradeSideContext)));
        }
    }
}
