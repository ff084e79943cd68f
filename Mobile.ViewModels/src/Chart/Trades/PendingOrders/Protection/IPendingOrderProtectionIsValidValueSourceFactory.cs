/*
 * Creates a protection validity value source for a pending order protection from the symbol,
 * trade-side and entry-price contexts plus a price source. The position variant takes no
 * entry-price context.
 */
using Mobile.Domain.Context;
using Mobile.Domain.Protection;
using Mobile.Domain.Traders;
using Mobile.ViewModels.Chart.Trades.Positions.Protection;

namespace Mobile.ViewModels.Chart.Trades.PendingOrders.Protection
{
	public interface IPendingOrderProtectionIsValidValueSourceFactory
	{
		IProtectionIsValidValueSource Create(ISymbolContext symbolContext, IContext<TradeSide> tradeSideContext, IEntryPriceContextDisposable entryPriceContextDisposable, IPendingOrderProtection pendingOrderProtection, IProtectionPriceValueSource protectionPriceValueSource);
	}
}
