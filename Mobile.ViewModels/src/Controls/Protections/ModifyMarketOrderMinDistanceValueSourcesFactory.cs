/*
 * Lifecycle-scoped factory that builds three minimum-distance value sources for a position: stop
 * loss, guaranteed stop loss and take profit. Each method returns a new source bound to the given
 * symbol and position contexts and to the shared distance calculation service. Only the guaranteed
 * stop-loss source also receives the current-GSL-distance wrapper factory. Every source yields
 * decimal? values, so a minimum distance may be absent.
 */
using Core.Container.Attributes;
using Mobile.Domain.Context;
using Mobile.Domain.ValueSources;
using Mobile.ViewModels.Apps.TradeApp.Orders.CreateOrder.Validation.Gsl;
using Mobile.ViewModels.Apps.TradeApp.Orders.CreateOrder.Validation.StopLoss;
using Mobile.ViewModels.Apps.TradeApp.Orders.CreateOrder.Validation.TakeProfit;

namespace Mobile.ViewModels.Controls.Protections
{
[Export(InstanceKind.SingleInstancePerLifecycleScope, typeof(IModifyMarketOrderMinDistanceValueSourcesFactory))]
public class ModifyMarketOrderMinDistanceValueSourcesFactory : IModifyMarketOrderMinDistanceValueSourcesFactory
{
	public ModifyMarketOrderMinDistanceValueSourcesFactory(IDistanceCalculationService distanceCalculationService, ICurrentGslDistanceValueSourceWrapperFactory currentGslDistanceValueSourceWrapperFactory)
	{
		_distanceCalculationService = distanceCalculationService;
		_currentGslDistanceValueSourceWrapperFactory = currentGslDistanceValueSourceWrapperFactory;
	}

	#region IModifyMarketOrderMinDistanceValueSourcesFactory Members

	/// <summary>
	/// Every call constructs a new instance. Nothing is cached, so repeated calls for the same
	/// contexts give separate sources, each with its own lifetime.
	/// </summary>
	public IValueSourcePerDependency<decimal?> CreateMinStopLossDistanceValueSource(ISymbolContext symbolContext, IPositionContext positionContext)
	{
		return new StopLossModifyMarketOrderMinDistanceValueSource(symbolContext, positionContext, _distanceCalculationService);
	}

	public IValueSourcePerDependency<decimal?> CreateMinGuaranteedStopLossDistanceValueSource(ISymbolContext symbolContext, IPositionContext positionContext)
	{
		return new GuaranteedStopLossModifyMarketOrderMinDistanceValueSource(symbolContext, positionContext, _distanceCalculationService, _currentGslDistanceValueSourceWrapperFactory);
	}

	public IValueSourcePerDependency<decimal?> CreateMinTakeProfitDistanceValueSource(ISymbolContext symbolContext, IPositionContext positionContext)
	{
		return new TakeProfitModifyMarketOrderMinDistanceValueSource(symbolContext, positionContext, _distanceCalculationService);
	}

	#endregion

	private readonly IDistanceCalculationService _distanceCalculationService;
	private readonly ICurrentGslDistanceValueSourceWrapperFactory _currentGslDistanceValueSourceWrapperFactory;
}
}
