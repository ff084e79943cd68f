/*
 * Keeps a main-thread data manager filled from a chart source token for one symbol and frame
 * period. Load swaps the token when the symbol (ignoring case) or the period changes, clears the
 * data manager and, if the token already has data, copies its full history in at once; otherwise
 * the token's InitialLoaded event triggers that copy later. After that, the token's HistoryLoaded
 * and LiveDataUpdated events become commands from the command factory, which the token runs
 * against the data manager. Loading and error changes from the token are re-raised as this class's
 * own events.
 */
using System;
using Core.Tools.Extensions;
using Mobile.Domain.Chart.ChartSource;
using Mobile.Domain.ChartFrames;
using Core.Tools.Performance;
using Mobile.AlgoModel.DataManager;

namespace Mobile.AlgoModel.Chart
{
    public sealed class MainThreadChartDataSource : IMainThreadChartDataSource
    {
        private readonly IDataManagerChartSourceCommandFactory _chartSourceCommandFactory;
        private readonly IChartSourceRepository _chartSourceRepository;
        /// <summary>
        /// The only token this source listens to; it is null until the first Load and is replaced,
        /// after unsubscribing and disposing the old one, whenever the symbol or period changes.
        /// </summary>
        private IChartSourceToken _chartSourceToken;

        public MainThreadChartDataSource(IMainThreadDataManager dataManager, IChartSourceRepository chartSourceRepository,
            IDataManagerChartSourceCommandFactory chartSourceCommandFactory)
        {
            _chartSourceRepository = chartSourceRepository;
            _chartSourceCommandFactory = chartSourceCommandFactory;
            DataManager = dataManager;
        }

        public IMainThreadDataManager DataManager { get; }

        /// <summary>
        /// Both flags read false before any Load, because no token exists yet.
        /// </summary>
        public bool IsLoading => _chartSourceToken != null && _chartSourceToken.IsLoading;
        public bool HasMoreHistory => _chartSourceToken != null && _chartSourceToken.HasMoreHistory;
        public ChartSourceErrorType? Error => _chartSourceToken?.Error;

        public event Action IsLoadingChanged;
        public event Action ErrorHandled;

        public void Load(string symbolName, ChartFramePeriod chartFramePeriod)
        {
            using var traceScope = SystemTrace.Measure();
            if (_chartSourceToken != null)
            {
                // Same symbol, ignoring case, and same period: the current token and data stay as
                // they are, and no IsLoadingChanged event is raised.
                if (_chartSourceToken.SymbolName.Equals(symbolName, StringComparison.OrdinalIgnoreCase)
                    && _chartSourceToken.FramePeriod == chartFramePeriod)
                {
                    return;
                }

                // Unsubscribing first means events from the old token can no longer write into the
                // data manager.
                DisposeToken(_chartSourceToken);
            }

            _chartSourceToken = CreateToken(symbolName, chartFramePeriod);

            // This clearing must happen before the reload below, which throws if the data manager
            // still has records or is already marked history-loaded.
            DataManager.ClearData();
            DataManager.ChartFramePeriod = chartFramePeriod;

            // A token that is already loaded, or not loading at all, has its data copied now; a
            // token still in its first load is left to OnChartSourceTokenInitialLoaded.
            if (_chartSourceToken.IsInitialLoaded || !_chartSourceToken.IsLoading)
            {
                ReloadAllDataIntoDataManager();
            }

            // Raised on every Load that switched tokens, so listeners re-read IsLoading for the
            // new token.
            IsLoadingChanged.Raise();
        }

        private void ReloadAllDataIntoDataManager()
        {
            using var traceScope = SystemTrace.Measure();
            if (_chartSourceToken == null)
            {
                throw new InvalidOperationException();
            }

            // Stops a full history copy from landing on top of existing bars; callers must clear
            // the data manager first.
            if (DataManager.RecordCount > 0 || DataManager.IsHistoryLoaded)
            {
                throw new InvalidOperationException("DataManager should be prepared before reload.");
            }

            // The token's full Count is used so every entry it holds is inserted; marking history
            // loaded afterwards is what lets LoadHistoryAsync stop returning early.
            _chartSourceToken.InvokeCommand(
                _chartSourceCommandFactory.CreateHistoryCommand(DataManager, _chartSourceToken.Count));

            DataManager.RaiseHistoryLoaded();
        }

        private void OnChartSourceTokenInitialLoaded()
        {
            ReloadAllDataIntoDataManager();
        }

        /// <summary>
        /// Applies only the newest liveDataCount entries from the token's data; isNewBar is not
        /// used here.
        /// </summary>
        private void OnChartSourceTokenLiveDataUpdated(int liveDataCount, bool isNewBar)
        {
            using var traceScope = SystemTrace.Measure();
            if (_chartSourceToken == null)
            {
                throw new InvalidOperationException();
            }

            _chartSourceToken.InvokeCommand(
                _chartSourceCommandFactory.CreateLiveCommand(DataManager, liveDataCount));
        }

        /// <summary>
        /// Runs a history command sized by the count the token reports for the history it has just
        /// loaded.
        /// </summary>
        private void OnChartSourceTokenHistoryLoaded(int historyDataCount)
        {
            using var traceScope = SystemTrace.Measure();

            if (_chartSourceToken == null)
            {
                throw new InvalidOperationException();
            }

            _chartSourceToken.InvokeCommand(
                _chartSourceCommandFactory.CreateHistoryCommand(DataManager, historyDataCount));
        }

        private void OnChartSourceTokenIsLoadingChanged()
        {
            using var traceScope = SystemTrace.Measure();
            if (_chartSourceToken == null)
            {
                throw new InvalidOperationException();
            }

            // When a first load starts, the data manager is emptied so that the later
            // InitialLoaded reload passes its empty check.
            if (_chartSourceToken.IsLoading && !_chartSourceToken.IsInitialLoaded)
            {
                DataManager.ClearData();
            }

            IsLoadingChanged.Raise();
        }

        private void OnChartSourceTokenErrorHandled()
        {
            ErrorHandled.Raise();
        }

        /// <summary>
        /// Subscribes to all five token events; DisposeToken must remove the same five handlers.
        /// </summary>
        private IChartSourceToken CreateToken(string symbolName, ChartFramePeriod framePeriod)
        {
            var chartSourceToken =
                _chartSourceRepository.CreateToken(symbolName, framePeriod);

            chartSourceToken.ErrorHandled += OnChartSourceTokenErrorHandled;
            chartSourceToken.IsLoadingChanged += OnChartSourceTokenIsLoadingChanged;
            chartSourceToken.InitialLoaded += OnChartSourceTokenInitialLoaded;
            chartSourceToken.HistoryLoaded += OnChartSourceTokenHistoryLoaded;
            chartSourceToken.LiveDataUpdated += OnChartSourceTokenLiveDataUpdated;

            return chartSourceToken;
        }

        private void DisposeToken(IChartSourceToken chartSourceToken)
        {
            chartSourceToken.ErrorHandled -= OnChartSourceTokenErrorHandled;
            chartSourceToken.IsLoadingChanged -= OnChartSourceTokenIsLoadingChanged;
            chartSourceToken.InitialLoaded -= OnChartSourceTokenInitialLoaded;
            chartSourceToken.HistoryLoaded -= OnChartSourceTokenHistoryLoaded;
            chartSourceToken.LiveDataUpdated -= OnChartSourceTokenLiveDataUpdated;

            chartSourceToken.Dispose();
        }

        /// <summary>
        /// Does nothing until the full history has been copied in, and nothing while no token
        /// exists.
        /// </summary>
        public void LoadHistoryAsync()
        {
            using var traceScope = SystemTrace.Measure();
            if (!DataManager.IsHistoryLoaded)
            {
                return;
            }

            _chartSourceToken?.LoadHistoryAsync();
        }

        /// <summary>
        /// Releases only the current token after removing its handlers; the data manager is not
        /// touched.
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
