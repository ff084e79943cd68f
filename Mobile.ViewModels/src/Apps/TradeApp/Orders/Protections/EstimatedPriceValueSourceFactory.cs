/*
 * Creates estimated price value sources from the caller's contexts, pips value provider and entry
 * price source; it holds no state and has no dependencies of its own.
 */
using Core.Container.Attributes;
using Core.Container.Attributes.Exported;
using Mobile.Domain.Context;
using Mobile.Domain.Symbols;
using Mobile.Domain.Traders;
using Mobile.ViewModels.Apps.TradeApp.Orders.EntryPrices;

namespace Mobile.ViewModels.Apps.TradeApp.Orders.Protections
{
    [Export(InstanceKind.PerDependency, typeof(IEstimatedPriceValueSourceFactory))]
    public sealed class EstimatedPriceValueSourceFactory : IEstimatedPriceValueSourceFactory
    {
        public IEstimatedPriceValueSource Create(IContext<ISymbol> symbolContext,
            IContext<TradeSide> tradeSideContext,
            IPipsValueProvider pipsValueProvider,
            IEntryPriceValueSource entryPriceValueSource)
        {
            // The constructor takes the pips provider first and the entry price source second, an
            // order unlike this method's parameters.
            var estimatedPriceValueSource = new EstimatedPriceValueSource(pipsValueProvider,
                entryPriceValueSource,
                symbolContext,
                tradeSideContext);

            return estimatedPriceValueSource;
        }
    }
}
