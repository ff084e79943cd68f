/*
 * Wires an estimated price value source to its entry price source. The constructor stores the pip
 * value provider, the entry price source and the symbol and side contexts, then subscribes to
 * Invalidated; Dispose removes that handler.
 */
using Core.Tools.Threading;
using Mobile.Domain.Context;
using Mobile.Domain.Symbols;
using Mobile.Domain.Traders;
using Mobile.ViewModels.Apps.TradeApp.Orders.EntryPrices;

namespace Mobile.ViewModels.Apps.TradeApp.Orders.Protections
{
    /// <summary>
    /// Construction and disposal: the price is recalculated when the entry price changes.
    /// </summary>
    public partial class EstimatedPriceValueSource
    {
        public EstimatedPriceValueSource(IPipsValueProvider pipsValueProvider,
            IEntryPriceValueSource entryPriceValueSource,
            IContext<ISymbol> symbolContext,
            IContext<TradeSide> tradeSideContext)
            : base(ThreadKind.Any)
        {
            _pipsValueProvider = pipsValueProvider;
            _entryPriceValueSource = entryPriceValueSource;
            _symbolContext = symbolContext;
            _tradeSideContext = tradeSideContext;

            // The entry price source holds a reference to this instance through this handler.
            // Without the matching removal in Dispose, the handler would keep running after
            // disposal.
            _entryPriceValueSource.Invalidated += OnEntryPriceInvalidated;
        }

        public void Dispose()
        {
            _entryPriceValueSource.Invalidated -= OnEntryPriceInvalidated;
        }
    }
}
