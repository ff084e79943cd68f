/*
 * Computes the stop-loss price for a chart target trade by clamping a market-order stop-loss price
 * limit against the provider's pivot price for the current trade side. The constructor creates the
 * limit source and hooks its Invalidated event to this source's own Invalidate, so a changed limit
 * invalidates the stop-loss value as well. Dispose removes that handler before the base teardown
 * runs.
 */
using System;
using Core.Tools.Threading;
using Mobile.Domain.Context;
using Mobile.Domain.Traders;
using Mobile.Domain.ValueSources;
using Mobile.ViewModels.Chart.Targets.Common.Trade.DataProvider;
using Mobile.ViewModels.Controls.Protections.PriceLimitValueSource;
using Mobile.ViewModels.Controls.Protections.Validation.Price;

namespace Mobile.ViewModels.Chart.Targets.Common.Trade.Protections.ValueSources
{
	public class TargetStopLossValueSource : ValueSourcePerDependency<decimal?>, ITargetStopLossValueSource
	{
		private readonly IPriceLimitValueSource _priceLimitValueSource;
		private readonly ITargetTradingDataProvider _targetTradingDataProvider;
		private readonly IContext<TradeSide> _tradeSideContext;

		public TargetStopLossValueSource(ISymbolContext symbolContext, ITargetTradingDataProvider targetTradingDataProvider,
			IStopLossPriceLimitValueSourceFactory priceLimitValueSourceFactory, IContext<TradeSide> tradeSideContext) : base(ThreadKind.Main)
		{
			_targetTradingDataProvider = targetTradingDataProvider;
			_tradeSideContext = tradeSideContext;
			// The limit source receives the same trade side context that CalculateValue switches
			// on, so both read one side.
			_priceLimitValueSource = priceLimitValueSourceFactory.CreateForMarketOrder(symbolContext, tradeSideContext);
			_priceLimitValueSource.Invalidated += PriceLimitsValueSourceOnInvalidated;
		}

		public override void Dispose()
		{
			_priceLimitValueSource.Invalidated -= PriceLimitsValueSourceOnInvalidated;
			base.Dispose();
		}

		private void PriceLimitsValueSourceOnInvalidated()
		{
			Invalidate();
		}

		/// <summary>
		/// Returns null until the provider has a pivot price. Otherwise the limit never lies past
		/// the pivot: for a buy, limit 1.2050 with pivot 1.2000 gives 1.2000.
		/// </summary>
		protected override decimal? CalculateValue()
		{
			// The limit is read before the pivot check, so it is fetched even when the result
			// turns out null.
			var priceLimit = _priceLimitValueSource.Value;
			decimal targetPrice;

			if (_targetTradingDataProvider.PivotPrice.HasValue)
				targetPrice = _targetTradingDataProvider.PivotPrice.Value;
			else
				return null;

			decimal pivatPriceLimit;

			switch (_tradeSideContext.Value)
			{
				case TradeSide.Buy:
					pivatPriceLimit = Math.Min(priceLimit, targetPrice);
					break;

				case TradeSide.Sell:
					// For a sell the higher value wins: limit 1.1950 with pivot 1.2000 gives
					// 1.2000.
					pivatPriceLimit = Math.Max(priceLimit, targetPrice);
					break;

				default:
					// Only Buy and Sell are handled; any other side throws.
					throw new ArgumentOutOfRangeException();
			}

			return pivatPriceLimit;
		}
	}
}
