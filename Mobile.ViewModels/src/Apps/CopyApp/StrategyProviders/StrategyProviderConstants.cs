/*
 * Default trade statistic period; as a const it is compiled into each caller's code.
 */
using Mobile.Domain.Copy.Roi;

namespace Mobile.ViewModels.Apps.CopyApp.StrategyProviders
{
	public static class StrategyProviderConstants
	{
		public const TradeStatisticPeriod DefaultStatisticPeriod = TradeStatisticPeriod.Month3;
	}
}
