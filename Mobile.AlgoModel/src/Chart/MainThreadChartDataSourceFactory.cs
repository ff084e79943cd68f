/*
 * Registered as a single shared instance, it builds chart data sources that all share one chart
 * source repository and one command factory, along with spark-chart sources that each get their
 * own new data manager.
 */
using Core.Container.Attributes;
using Mobile.AlgoModel.DataManager;
using Mobile.Domain.Chart.ChartSource;
using Core.Tools.Threading.Asserts;

namespace Mobile.AlgoModel.Chart
{
    [Export(InstanceKind.SingleInstance, typeof(IMainThreadChartDataSourceFactory))]
    public class MainThreadChartDataSourceFactory : IMainThreadChartDataSourceFactory
    {
        private readonly IChartSourceRepository _chartSourceRepository;
        private readonly IDataManagerChartSourceCommandFactory _dataManagerChartSourceCommandFactory;
        private readonly IMainThreadDataManagerFactory _mainThreadDataManagerFactory;

        public MainThreadChartDataSourceFactory(IMainThreadDataManagerFactory mainThreadDataManagerFactory,
            IChartSourceRepository chartSourceRepository,
            IDataManagerChartSourceCommandFactory dataManagerChartSourceCommandFactory)
        {
            // Asserts that construction happens on the main thread.
            ThreadAssert.IsMain();
            _mainThreadDataManagerFactory = mainThreadDataManagerFactory;
            _chartSourceRepository = chartSourceRepository;
            _dataManagerChartSourceCommandFactory = dataManagerChartSourceCommandFactory;
        }

        /// <summary>
        /// Each call gets a fresh data manager from the data manager factory, so sources made here
        /// never share chart data.
        /// </summary>
        public IMainThreadChartDataSource Create()
        {
            ThreadAssert.IsMain();
            return new MainThreadChartDataSource(_mainThreadDataManagerFactory.Create(), _chartSourceRepository,
                _dataManagerChartSourceCommandFactory);
        }

        /// <summary>
        /// Unlike the other two creators, this one makes no main-thread assertion, and it builds
        /// the spark-chart data manager directly rather than through a factory.
        /// </summary>
        public IMainThreadChartDataSourceForSparkChart CreateForSparkChart()
        {
            return new MainThreadChartDataSourceForSparkChart(new MainThreadDataManagerForSparkChart(),
                _chartSourceRepository, _dataManagerChartSourceCommandFactory);
        }

        /// <summary>
        /// The caller supplies the data manager, and so decides whether several sources share it.
        /// </summary>
        public IMainThreadChartDataSource Create(IMainThreadDataManager dataManager)
        {
            ThreadAssert.IsMain();
            return new MainThreadChartDataSource(dataManager, _chartSourceRepository,
                _dataManagerChartSourceCommandFactory);
        }
    }
}
