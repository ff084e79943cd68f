/*
 * Computes the take-profit price for a chart target trade by clamping a market-order take-profit
 * price limit against the provider's target price for the current trade side. It has the same
 * structure as the stop-loss source but reads TargetPrice instead of PivotPrice and swaps Min and
 * Max. Invalidation from the limit source is forwarded to this source, and Dispose unhooks it
 * before the base teardown.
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
	public class TargetTakeProfitValueSource : ValueSourcePerDependency<decimal?>, ITargetTakeProfitValueSource
	{
		private readonly IPriceLimitValueSource _priceLimitValueSource;
		private readonly ITargetTradingDataProvider _targetTradingDataProvider;
		private readonly IContext<TradeSide> _tradeSideContext;

		public TargetTakeProfitValueSource(ISymbolContext symbolContext, ITargetTradingDataProvider targetTradingDataProvider,
			ITakeProfitPriceLimitValueSourceFactory priceLimitValueSourceFactory, IContext<TradeSide> tradeSideContext) : base(ThreadKind.Main)
		{
			_targetTradingDataProvider = targetTradingDataProvider;
			_tradeSideContext = tradeSideContext;
			// Built by the take-profit limit factory with the same trade side context that the
			// switch below reads.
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
		/// Returns null while there is no target price. A buy limit is raised to at least the
		/// target and a sell limit is lowered to at most it: buy limit 1.1950 with target 1.2000
		/// gives 1.2000.
		/// </summary>
		protected override decimal? CalculateValue()
		{
			// The limit is read before the target check, so it is fetched even when null is
			// returned.
			var priceLimit = _priceLimitValueSource.Value;
			decimal targetPrice;

			if (_targetTradingDataProvider.TargetPrice.HasValue)
				targetPrice = _targetTradingDataProvider.TargetPrice.Value;
			else
				return null;

			decimal pivatPriceLimit;

			switch (_tradeSideContext.Value)
			{
				case TradeSide.Buy:
					pivatPriceLimit = Math.Max(priceLimit, targetPrice);
					break;

				case TradeSide.Sell:
					// For a sell the lower value wins: limit 1.2050 with target 1.2000 gives
					// 1.2000.
					pivatPriceLimit = Math.Min(priceLimit, targetPrice);
					break;

				default:
					// Sides other than Buy and Sell throw.
					throw new ArgumentOutOfRangeException();
			}

			return pivatPriceLimit;
		}
	}
}
