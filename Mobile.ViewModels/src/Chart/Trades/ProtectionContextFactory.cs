/*
 * Creates the per-protection context objects used on the chart: an entry-price context
 * (disposable), a trade-side context, and a symbol context. Each call returns a new instance
 * around the given protection or symbol. The caller owns the disposable entry-price context.
 */
using Core.Container.Attributes;
using Mobile.Domain.Context;
using Mobile.Domain.Protection;
using Mobile.Domain.Symbols;

namespace Mobile.ViewModels.Chart.Trades
{
    [Export(InstanceKind.SingleForScope, Scopes.Chart, typeof(IProtectionContextFactory))]
    public class ProtectionContextFactory : IProtectionContextFactory
    {
        public IEntryPriceContextDisposable CreateEntryPriceContext(IProtection protection)
        {
            return new EntryPriceContextDisposable(protection);
        }

        public ITradeSideContext CreateTradeSideContext(IProtection protection)
        {
            return new TradeSideContext(protection);
        }
        
        public ISymbolContext CreateSymbolContext(ISymbol symbolModel)
        {
            return new SymbolContext(symbolModel);
        }
    }
}
