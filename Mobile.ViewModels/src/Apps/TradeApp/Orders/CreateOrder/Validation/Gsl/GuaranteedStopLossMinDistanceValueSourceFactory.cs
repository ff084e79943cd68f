/*
 * Builds, on each call, a MinDistanceValueSource that turns the symbol's guaranteed stop loss
 * minimum into pips. The base price it measures from depends on the order type. The shared
 * distance service is handed to every source, and each source owns the price source created for
 * it.
 */
using Core.Container.Attributes;
using Mobile.Domain.Context;
using Mobile.Domain.Traders;
using Mobile.Domain.ValueSources;
using Mobile.ViewModels.Apps.TradeApp.Orders.CreateOrder.Validation.Gsl;
using Mobile.ViewModels.Apps.TradeApp.Orders.EntryPrices;

namespace Mobile.ViewModels.Apps.TradeApp.Orders.CreateOrder.Validation.Gsl
{
    /// <summary>
    /// Each call returns a new value source of the symbol's MinGuaranteedStopLossDistance, in pips; the caller disposes it.
    /// </summary>
    [Export(InstanceKind.Transient, typeof(IGuaranteedStopLossMinDistanceValueSourceFactory))]
    public class GuaranteedStopLossMinDistanceValueSourceFactory : IGuaranteedStopLossMinDistanceValueSourceFactory
    {
        private readonly IDistanceCalculationService _distanceCalculationService;

        public GuaranteedStopLossMinDistanceValueSourceFactory(IDistanceCalculationService distanceCalculationService)
        {
            _distanceCalculationService = distanceCalculationService;
        }

        /// <summary>
        /// Market orders measure from the live market entry price of the selected side, so the
        /// result follows both the symbol and the side.
        /// </summary>
        public IValueSourcePerDependency<decimal?> CreateForMarketOrder(ISymbolContext symbolContext, Mobile.Domain.Context.IContext<TradeSide> tradeSideContext)
        {
            return new MinDistanceValueSource(symbolContext, new MarketOrderEntryPriceValueSource(symbolContext, tradeSideContext),
                symbol => symbol.MinGuaranteedStopLossDistance, _distanceCalculationService);
        }

        /// <summary>
        /// Pending orders measure from the price typed on the ticket, read through the entry price
        /// context.
        /// </summary>
        public IValueSourcePerDependency<decimal?> CreateForPendingOrder(ISymbolContext symbolContext, IEntryPriceContext entryPriceContext)
        {
            return new MinDistanceValueSource(symbolContext, new EntryPriceContextValueSource(entryPriceContext),
                symbol => symbol.MinGuaranteedStopLossDistance, _distanceCalculationService);
        }
    }
}
