/*
 * Fills a spark-chart data manager from a chart source token for one symbol and frame period, with
 * the same token swap and reload rules as MainThreadChartDataSource. It differs by using the
 * spark-chart history and live commands, raising Reloaded after each full copy and LiveDataUpdated
 * after each live update. It neither listens for token errors nor exposes loading state or history
 * paging.
 */
using System;
using Core.Tools.Extensions;
using Mobile.AlgoModel.DataManager;
using Mobile.Domain.Chart.ChartSource;
using Mobile.Domain.ChartFrames;

namespace Mobile.AlgoModel.Chart
{
    public sealed class MainThreadChartDataSourceForSparkChart : IMainThreadChartDataSourceForSparkChart
    {
        private readonly IChartSourceRepository _chartSourceRepository;
        private readonly IDataManagerChartSourceCommandFactory _dataManagerChartSourceCommandFactory;

        /// <summary>
        /// Null until the first Load; replaced whenever the symbol or period changes.
        /// </summary>
        private IChartSourceToken _chartSourceToken;

        public MainThreadChartDataSourceForSparkChart(IMainThreadDataManagerForSparkChart dataManager,
            IChartSourceRepository chartSourceRepository,
            IDataManagerChartSourceCommandFactory dataManagerChartSourceCommandFactory)
        {
            _chartSourceRepository = chartSourceRepository;
            _dataManagerChartSourceCommandFactory = dataManagerChartSourceCommandFactory;
            DataManager = dataManager;
        }

        public IMainThreadDataManagerForSparkChart DataManager { get; }

        public event Action Reloaded;

        public event Action LiveDataUpdated;

        public void Load(string symbolName, ChartFramePeriod chartFramePeriod)
        {
            if (_chartSourceToken != null)
            {
                // A matching symbol (ignoring case) and period leave the existing token and data
                // untouched, so Reloaded does not fire.
                if (_chartSourceToken.SymbolName.Equals(symbolName, StringComparison.OrdinalIgnoreCase)
                    && _chartSourceToken.FramePeriod == chartFramePeriod)
                {
                    return;
                }

                DisposeToken(_chartSourceToken);
            }

            _chartSourceToken = CreateToken(symbolName, chartFramePeriod);

            // Must come before the reload below, which throws if records remain or history is
            // already marked loaded.
            DataManager.ClearData();
            DataManager.ChartFramePeriod = chartFramePeriod;

            // A token whose data is ready is copied in now; one still in its first load is copied
            // later by OnChartSourceTokenInitialLoaded.
            if (_chartSourceToken.IsInitialLoaded || !_chartSourceToken.IsLoading)
            {
                ReloadAllDataIntoDataManager();
            }
        }

        private void ReloadAllDataIntoDataManager()
        {
            if (_chartSourceToken == null)
            {
                throw new InvalidOperationException();
            }

            // Prevents a full history copy from stacking on existing data.
            if (DataManager.RecordCount > 0 || DataManager.IsHistoryLoaded)
            {
                throw new InvalidOperationException("DataManager should be prepared before reload.");
            }

            // The spark-chart history command keeps only open times and closes, and throws when
            // the source holds ticks.
            _chartSourceToken.InvokeCommand(
                _dataManagerChartSourceCommandFactory.CreateHistoryCommandForSparkChart(DataManager,
                    _chartSourceToken.Count));

            DataManager.RaiseHistoryLoaded();
            // Raised after RaiseHistoryLoaded, so listeners see a data manager that is already
            // marked loaded.
            Reloaded.Raise();
        }

        private void OnChartSourceTokenInitialLoaded()
        {
            ReloadAllDataIntoDataManager();
        }

        /// <summary>
        /// Copies the newest liveDataCount bars and then raises LiveDataUpdated; isNewBar is not
        /// used.
        /// </summary>
        private void OnChartSourceTokenLiveDataUpdated(int liveDataCount, bool isNewBar)
        {
            if (_chartSourceToken == null)
            {
                throw new InvalidOperationException();
            }

            _chartSourceToken.InvokeCommand(
                _dataManagerChartSourceCommandFactory.CreateLiveCommandForSparkChart(DataManager, liveDataCount));
            LiveDataUpdated.Raise();
        }

        /// <summary>
        /// Uses the spark-chart history command with the count the token reports; no event is
        /// raised afterwards.
        /// </summary>
        private void OnChartSourceTokenHistoryLoaded(int historyDataCount)
        {
            if (_chartSourceToken == null)
            {
                throw new InvalidOperationException();
            }

            _chartSourceToken.InvokeCommand(
                _dataManagerChartSourceCommandFactory.CreateHistoryCommandForSparkChart(DataManager,
                    historyDataCount));
        }

        private void OnChartSourceTokenIsLoadingChanged()
        {
            if (_chartSourceToken == null)
            {
                throw new InvalidOperationException();
            }

            // Empties the data manager when a first load starts so the later InitialLoaded reload
            // finds it empty; unlike the full chart source, no event is re-raised.
            if (_chartSourceToken.IsLoading && !_chartSourceToken.IsInitialLoaded)
            {
                DataManager.ClearData();
            }
        }

        /// <summary>
        /// Subscribes to four token events, leaving out ErrorHandled; DisposeToken removes the same
        /// four.
        /// </summary>
        private IChartSourceToken CreateToken(string symbolName, ChartFramePeriod framePeriod)
        {
            var chartSourceToken =
                _chartSourceRepository.CreateToken(symbolName, framePeriod);

            chartSourceToken.IsLoadingChanged += OnChartSourceTokenIsLoadingChanged;
            chartSourceToken.InitialLoaded += OnChartSourceTokenInitialLoaded;
            chartSourceToken.HistoryLoaded += OnChartSourceTokenHistoryLoaded;
            chartSourceToken.LiveDataUpdated += OnChartSourceTokenLiveDataUpdated;

            return chartSourceToken;
        }

        private void DisposeToken(IChartSourceToken chartSourceToken)
        {
            chartSourceToken.IsLoadingChanged -= OnChartSourceTokenIsLoadingChanged;
            chartSourceToken.InitialLoaded -= OnChartSourceTokenInitialLoaded;
            chartSourceToken.HistoryLoaded -= OnChartSourceTokenHistoryLoaded;
            chartSourceToken.LiveDataUpdated -= OnChartSourceTokenLiveDataUpdated;

            chartSourceToken.Dispose();
        }

        /// <summary>
        /// Releases only the token; the data manager is not touched.
        /// </summary>
        public void Dispose()
        {
            if (_chartSourceToken == null)
            {
                return;
            }

            DisposeToken(_chartSourceToken);
        }
    }
}
