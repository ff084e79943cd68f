/*
 * Creates ROI charts for followers or strategy providers, each in a plain form and a with-axes
 * form. Provider variants take a ROI period and follower variants take none. The with-axes type
 * extends the plain chart interface, so either result can be used where a plain chart is expected.
 */
using Mobile.Domain.Copy.Followers;
using Mobile.Domain.Copy.Roi;
using Mobile.Domain.Copy.StrategyProviders;
using Mobile.ViewModels.Apps.CopyApp.RoiChartWithAxes;

namespace Mobile.ViewModels.Apps.CopyApp.RoiChart
{
	public interface IRoiChartViewModelFactory
	{
		IRoiChartViewModel CreateFollowerRoiChartViewModel(IFollower follower);

		IRoiChartWithAxesViewModel CreateFollowerRoiChartWithAxisViewModel(IFollower follower);

		IRoiChartViewModel CreateStrategyProviderRoiChartViewModel(IStrategyProvider strategyProvider, StrategyRoiPeriod strategyRoiPeriod);

		IRoiChartWithAxesViewModel CreateStrategyProviderRoiChartWithAxisViewModel(IStrategyProvider strategyProvider, StrategyRoiPeriod strategyRoiPeriod);
	}
}
