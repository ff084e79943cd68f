/*
 * Tells whether a pending order's stop loss or take profit price fits the order's entry price and
 * trade side. The value recalculates when the side, the entry price context or the protection
 * price source changes, and Dispose removes those three handlers. The check itself goes to the
 * stop loss or take profit validator, and a null error from it means valid.
 */
using Mobile.Domain.Context;
using Mobile.Domain.Protection;
using Mobile.Domain.Traders;
using Mobile.Domain.ValueSources;
using Mobile.ViewModels.Chart.Trades.Positions.Protection;
using Mobile.ViewModels.Controls.Protections;

namespace Mobile.ViewModels.Chart.Trades.PendingOrders.Protection
{
	/// <summary>
	/// An empty price is valid. Otherwise a stop loss must lie on the losing side and a take profit on
	/// the winning side of the entry price.
	/// </summary>
	public class PendingOrderProtectionIsValidValueSource : ValueSourcePerDependency<bool>, IProtectionIsValidValueSource
	{
		private readonly IContext<TradeSide> _tradeSideContext;
		private readonly IEntryPriceContextDisposable _entryPriceContext;
		private readonly IPendingOrderProtection _pendingOrderProtection;
		private readonly IProtectionPriceValueSource _protectionPriceValueSource;
		private readonly IStopLossBuySellPriceValidator _stopLossBuySellPriceValidator;
		private readonly ITakeProfitBuySellPriceValidator _takeProfitBuySellPriceValidator;

		public PendingOrderProtectionIsValidValueSource(IContext<TradeSide> tradeSideContext, IEntryPriceContextDisposable entryPriceContext,
			IPendingOrderProtection pendingOrderProtection, IProtectionPriceValueSource protectionPriceValueSource,
			IStopLossBuySellPriceValidator stopLossBuySellPriceValidator, ITakeProfitBuySellPriceValidator takeProfitBuySellPriceValidator)
		{
			_tradeSideContext = tradeSideContext;
			_entryPriceContext = entryPriceContext;
			_pendingOrderProtection = pendingOrderProtection;
			_protectionPriceValueSource = protectionPriceValueSource;
			_stopLossBuySellPriceValidator = stopLossBuySellPriceValidator;
			_takeProfitBuySellPriceValidator = takeProfitBuySellPriceValidator;

			// Each of the three inputs invalidates the flag; Dispose removes exactly these
			// handlers.
			_tradeSideContext.ValueChanged += Invalidate;
			_entryPriceContext.ValueChanged += Invalidate;
			_protectionPriceValueSource.Invalidated += Invalidate;
		}

		protected override bool CalculateValue()
		{
			var protectionPrice = _protectionPriceValueSource.Value;
			// A null context value and a null inner value both count as no entry price.
			var entryPrice = _entryPriceContext.Value?.Value;
			// A missing entry price is treated as valid as well, so nothing is flagged until both
			// prices exist.
			if (!protectionPrice.HasValue || !entryPrice.HasValue)
				return true;

			// The protection price is converted to decimal to match the validators' price
			// arguments.
			var price = (decimal)protectionPrice.Value;
			var tradeSide = _tradeSideContext.Value;
			// The stop loss validator gets the entry price in both of its price slots plus false,
			// while the take profit validator takes the entry price once. For example, a buy at
			// 1.2000 passes with a stop at 1.1950 and fails with one at 1.2050.
			return _pendingOrderProtection.ProtectionType == ProtectionType.StopLoss
				? _stopLossBuySellPriceValidator.GetErrorOrNull(tradeSide, false, price, entryPrice.Value, entryPrice.Value) == null
				: _takeProfitBuySellPriceValidator.GetErrorOrNull(tradeSide, price, entryPrice.Value) == null;
		}

		public override void Dispose()
		{
			_tradeSideContext.ValueChanged -= Invalidate;
			_entryPriceContext.ValueChanged -= Invalidate;
			_protectionPriceValueSource.Invalidated -= Invalidate;
			base.Dispose();
		}
	}
}
