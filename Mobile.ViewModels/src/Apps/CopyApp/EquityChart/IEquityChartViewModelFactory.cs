/*
 * Creates equity charts with axes, either for a strategy provider over a given ROI period or for a
 * follower, where no period is passed.
 */
using Mobile.Domain.Copy.Followers;
using Mobile.Domain.Copy.Roi;
using Mobile.Domain.Copy.StrategyProviders;

namespace Mobile.ViewModels.Apps.CopyApp.EquityChart
{
	public interface IEquityChartViewModelFactory
	{
		IEquityChartWithAxesViewModel CreateStrategyProviderEquityChartViewModel(IStrategyProvider strategyProvider, StrategyRoiPeriod strategyRoiPeriod);

		IEquityChartWithAxesViewModel CreateFollowerEquityChartViewModel(IFollower follower);
	}
}
