/*
 * Creates a protection validity value source for a position protection from the symbol and
 * trade-side contexts and its price value source.
 */
using Mobile.Domain.Context;
using Mobile.Domain.Protection;
using Mobile.Domain.Traders;

namespace Mobile.ViewModels.Chart.Trades.Positions.Protection
{
	public interface IPositionProtectionIsValidValueSourceFactory
	{
		IProtectionIsValidValueSource Create(ISymbolContext symbolContext, IContext<TradeSide> tradeSideContext, IPositionProtection positionProtection, IProtectionPriceValueSource protectionPriceValueSource);
	}
}
