/*
 * Provides the chart-scoped factory for trade-side contexts; every call to CreateDefault returns a
 * new context whose starting side is Buy.
 */
using Core.Container.Attributes;
using Mobile.Domain.Context;
using Mobile.Domain.Traders;
using Mobile.ViewModels.Chart.Targets.Common.Context;

namespace Mobile.ViewModels.Chart.Targets.Common
{
	[Export(Scope.Chart, typeof(ITradeSideContextFactory))]
	public class TradeSideContextFactory : ITradeSideContextFactory
	{
		public IContext<TradeSide> CreateDefault() => new Context<TradeSide>(TradeSide.Buy);
	}
}
