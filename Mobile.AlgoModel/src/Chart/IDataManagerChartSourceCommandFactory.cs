/*
 * Builds the commands that copy chart source data into a data manager, in history and live
 * variants for both the full data manager and the spark-chart one, each sized by a data count.
 */
using Mobile.AlgoModel.DataManager;
using Mobile.Domain.Chart.ChartSource;

namespace Mobile.AlgoModel.Chart
{
    public interface IDataManagerChartSourceCommandFactory
    {
        IChartSourceCommand CreateHistoryCommand(IMainThreadDataManager dataManager, int dataCount);

        IChartSourceCommand CreateLiveCommand(IMainThreadDataManager dataManager, int dataCount);

        IChartSourceCommand CreateHistoryCommandForSparkChart(IMainThreadDataManagerForSparkChart dataManager,
            int dataCount);

        IChartSourceCommand CreateLiveCommandForSparkChart(IMainThreadDataManagerForSparkChart dataManager,
            int dataCount);
    }
}
