/*
 * Creates chart data sources with a new data manager, with one the caller supplies, or for spark
 * charts.
 */
using Mobile.AlgoModel.DataManager;

namespace Mobile.AlgoModel.Chart
{
    public interface IMainThreadChartDataSourceFactory
    {
        IMainThreadChartDataSource Create();

        IMainThreadChartDataSourceForSparkChart CreateForSparkChart();

        IMainThreadChartDataSource Create(IMainThreadDataManager dataManager);
    }
}
