/*
 * Builds entry-price, trade-side and symbol contexts from a protection or a symbol. The
 * entry-price context is returned as a disposable type.
 */
using Mobile.Domain.Context;
using Mobile.Domain.Protection;
using Mobile.Domain.Symbols;

namespace Mobile.ViewModels.Chart.Trades
{
	public interface IProtectionContextFactory
	{
		IEntryPriceContextDisposable CreateEntryPriceContext(IProtection entryPrice);
		ITradeSideContext CreateTradeSideContext(IProtection protection);
		ISymbolContext CreateSymbolContext(ISymbol symbolModel);
	}
}
