/*
 * Builds the commands that write chart-source history or live data into a data manager. There is
 * one pair for full data managers and one pair for spark-chart managers. Each call wraps the given
 * manager and count in a new command and does nothing else.
 */
using Core.Container.Attributes;
using Mobile.AlgoModel.Chart.Visitors;
using Mobile.AlgoModel.DataManager;
using Mobile.Domain.Chart.ChartSource;

namespace Mobile.AlgoModel.Chart
{
    [Export(InstanceKind.SingleInstance, typeof(IDataManagerChartSourceCommandFactory))]
    public class DataManagerChartSourceCommandFactory : IDataManagerChartSourceCommandFactory
    {
        public IChartSourceCommand CreateHistoryCommand(IMainThreadDataManager dataManager, int dataCount)
        {
            return new ApplyHistoryToDataManagerCommand(dataManager, dataCount);
        }

        public IChartSourceCommand CreateLiveCommand(IMainThreadDataManager dataManager, int dataCount)
        {
            return new ApplyLiveToDataManagerCommand(dataManager, dataCount);
        }

        /// <summary>
        /// The spark-chart variants take the close-only manager interface, so they cannot be given
        /// a full data manager.
        /// </summary>
        public IChartSourceCommand CreateHistoryCommandForSparkChart(IMainThreadDataManagerForSparkChart dataManager, int dataCount)
        {
            return new ApplyHistoryToDataManagerForSparkChartCommand(dataManager, dataCount);
        }

        public IChartSourceCommand CreateLiveCommandForSparkChart(IMainThreadDataManagerForSparkChart dataManager, int dataCount)
        {
            return new ApplyLiveToDataManagerForSparkChartCommand(dataManager, dataCount);
        }
    }
}
