/*
 * Creates the value source that decides whether a pending order's protection is valid. The
 * stop-loss and take-profit validators are injected once and shared by every source this factory
 * builds. The trade side, entry price context, protection and price source are supplied on each
 * call. The factory is exported for the "Chart" scope.
 */
using Core.Container.Attributes;
using Mobile.Domain.Context;
using Mobile.Domain.Protection;
using Mobile.Domain.Traders;
using Mobile.ViewModels.Chart.Trades.Positions.Protection;
using Mobile.ViewModels.Controls.Protections;

namespace Mobile.ViewModels.Chart.Trades.PendingOrders.Protection
{
	/// <summary>
	/// A pending order's protection is checked against the order's entry price, not the market.
	/// </summary>
	[Export(InstanceKind.Default, "Chart", new[] { typeof(IPendingOrderProtectionIsValidValueSourceFactory) })]
	public class PendingOrderProtectionIsValidValueSourceFactory : IPendingOrderProtectionIsValidValueSourceFactory
	{
		// Held for the factory's lifetime and handed unchanged to every created source, so all
		// sources share one validator instance.
		private readonly IStopLossBuySellPriceValidator _stopLossBuySellPriceValidator;
		private readonly ITakeProfitBuySellPriceValidator _takeProfitBuySellPriceValidator;

		public PendingOrderProtectionIsValidValueSourceFactory(IStopLossBuySellPriceValidator stopLossBuySellPriceValidator,
			ITakeProfitBuySellPriceValidator takeProfitBuySellPriceValidator)
		{
			_stopLossBuySellPriceValidator = stopLossBuySellPriceValidator;
			_takeProfitBuySellPriceValidator = takeProfitBuySellPriceValidator;
		}

		// Each call returns a new, independent source, and the caller owns it.
		public IProtectionIsValidValueSource Create(ISymbolContext symbolContext, IContext<TradeSide> tradeSideContext,
			IEntryPriceContextDisposable entryPriceContextDisposable, IPendingOrderProtection pendingOrderProtection,
			IProtectionPriceValueSource protectionPriceValueSource)
		{
			return new PendingOrderProtectionIsValidValueSource(tradeSideContext, entryPriceContextDisposable, pendingOrderProtection,
				protectionPriceValueSource, _stopLossBuySellPriceValidator, _takeProfitBuySellPriceValidator);
		}
	}
}
