/*
 * Builds the take-profit, guaranteed stop-loss and stop-loss value sources used when trading from
 * a target. Each Create method hands the caller's symbol context, trade side context and target
 * trading data provider to a new value source, together with the matching price-limit value source
 * factory injected here. Every call returns a new instance, and the factory itself keeps only the
 * three injected factories.
 */
using Core.Container.Attributes;
using Mobile.Domain.Context;
using Mobile.Domain.Traders;
using Mobile.ViewModels.Chart.Targets.Common.Trade.DataProvider;
using Mobile.ViewModels.Controls.Protections.Validation.Price;

namespace Mobile.ViewModels.Chart.Targets.Common.Trade.Protections.ValueSources
{
	[Export(InstanceKind.SingleForProcess, "Chart", typeof(ITargetProtectionValueSourceFactory))]
	public class TargetProtectionValueSourceFactory : ITargetProtectionValueSourceFactory
	{
		private readonly IGslPriceLimitValueSourceFactory _gslPriceLimitValueSourceFactory;
		private readonly IStopLossPriceLimitValueSourceFactory _stopLossPriceLimitValueSourceFactory;
		private readonly ITakeProfitPriceLimitValueSourceFactory _takeProfitPriceLimitValueSourceFactory;

		public TargetProtectionValueSourceFactory(
			ITakeProfitPriceLimitValueSourceFactory takeProfitPriceLimitValueSourceFactory,
			IGslPriceLimitValueSourceFactory gslPriceLimitValueSourceFactory,
			IStopLossPriceLimitValueSourceFactory stopLossPriceLimitValueSourceFactory)
		{
			_takeProfitPriceLimitValueSourceFactory = takeProfitPriceLimitValueSourceFactory;
			_gslPriceLimitValueSourceFactory = gslPriceLimitValueSourceFactory;
			_stopLossPriceLimitValueSourceFactory = stopLossPriceLimitValueSourceFactory;
		}

		/// <summary>
		/// The value source takes the data provider before the trade side context, unlike this
		/// method's parameters, and receives the take-profit limit factory.
		/// </summary>
		public ITargetTakeProfitValueSource CreateTakeProfit(ISymbolContext symbolContext,
			IContext<TradeSide> tradeSideContext, ITargetTradingDataProvider targetTradingDataProvider)
		{
			return new TargetTakeProfitValueSource(symbolContext, targetTradingDataProvider,
				_takeProfitPriceLimitValueSourceFactory, tradeSideContext);
		}

		/// <summary>
		/// Uses the same argument order as CreateTakeProfit, with the guaranteed stop-loss limit
		/// factory.
		/// </summary>
		public ITargetGuaranteedStopLossValueSource CreateGuaranteedStopLoss(
			ISymbolContext symbolContext, IContext<TradeSide> tradeSideContext,
			ITargetTradingDataProvider targetTradingDataProvider)
		{
			return new TargetGuaranteedStopLossValueSource(symbolContext, targetTradingDataProvider,
				_gslPriceLimitValueSourceFactory, tradeSideContext);
		}

		/// <summary>
		/// Uses the same argument order again, with the ordinary stop-loss limit factory.
		/// </summary>
		public ITargetStopLossValueSource CreateStopLoss(ISymbolContext symbolContext,
			IContext<TradeSide> tradeSideContext, ITargetTradingDataProvider targetTradingDataProvider)
		{
			return new TargetStopLossValueSource(symbolContext, targetTradingDataProvider,
				_stopLossPriceLimitValueSourceFactory, tradeSideContext);
		}
	}
}
