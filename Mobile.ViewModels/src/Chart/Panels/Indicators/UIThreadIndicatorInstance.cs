/*
 * The constructor builds the UI side synchronously: line styles with their sync service, a copy of
 * the parameter values and one UI data series per metadata line. It then either creates the
 * main-thread instance at once or waits for the data source's IsReady event. Creation hops to the
 * main thread to build the calculating instance and the series sync, then back to the UI thread to
 * set up parameter-value sync, so those fields are filled in over time and may still be null. One
 * private cancellation token guards both hops, and Dispose cancels it first.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Core.Tools.Cancellation;
using Core.Tools.Threading;
using Mobile.AlgoModel.Indicators;
using Mobile.AlgoModel.Indicators.LineStyles;
using Mobile.AlgoModel.Indicators.Parameters;
using Mobile.AlgoModel.Indicators.Settings;
using Mobile.AlgoModel.Metadata;
using Mobile.Domain.DataSeries;
using Mobile.ViewModels.Chart.Context;
using Mobile.ViewModels.Chart.Panels.Indicators.DataSeries;

namespace Mobile.ViewModels.Chart.Panels.Indicators
{
    /// <summary>
    /// UI-thread side of one indicator: its lines, parameter values and UI data series. The
    /// calculating instance lives on the main thread; it is created once the chart's data source is
    /// ready, and its series are copied into the UI series from then on.
    /// </summary>
    public sealed class UIThreadIndicatorInstance : IUIThreadIndicatorInstance
    {
        /// <summary>
        /// Cancelled in Dispose. Both creation hops pass its public token, so queued creation work
        /// can be cancelled.
        /// </summary>
        private readonly IPrivateCancellationToken _cancellationToken;
        private readonly IIndicatorDataSeriesSynchronizationServiceFactory _dataSeriesSynchronizationServiceFactory;
        private readonly UIThreadLineStyles _lines;
        private readonly ISynchronizeIndicatorLineStylesUIThreadService _lineStylesSynchronization;
        private readonly IMainThreadDispatcher _mainThreadDispatcher;
        private readonly IMainThreadIndicatorInstanceFactory _mainThreadIndicatorInstanceFactory;
        private readonly ParameterValues _parameterValues = new ParameterValues();
        private readonly ISynchronizeIndicatorParameterValuesUIThreadServiceFactory _parameterValuesSynchronizationFactory;
        /// <summary>
        /// One UI-side series per metadata line, in metadata order. It is fixed at construction and
        /// handed to the series sync as its UI-side target.
        /// </summary>
        private readonly IndicatorDataSeries[] _uiThreadDataSeries;
        private readonly IUIThreadDispatcher _uiThreadDispatcher;
        /// <summary>
        /// This field and the next two are set later from the dispatchers, not in the constructor,
        /// so they are null until creation has run.
        /// </summary>
        private IIndicatorDataSeriesSynchronizationService _dataSeriesSynchronization;
        private IMainThreadIndicatorInstance _mainThreadIndicatorInstance;
        private ISynchronizeIndicatorParameterValuesUIThreadService _parameterValuesSynchronization;

        public UIThreadIndicatorInstance(IUIThreadIndicatorSettings settings, IPanelContext panelContext,
                                         IIndicatorDataSeriesFactory indicatorDataSeriesFactory,
                                         ISynchronizeIndicatorLineStylesUIThreadServiceFactory lineStylesSynchronizationFactory,
                                         ISynchronizeIndicatorParameterValuesUIThreadServiceFactory parameterValuesSynchronizationFactory,
                                         IMainThreadIndicatorInstanceFactory mainThreadIndicatorInstanceFactory,
                                         IIndicatorDataSeriesSynchronizationServiceFactory dataSeriesSynchronizationServiceFactory,
                                         IMainThreadDispatcher mainThreadDispatcher, IUIThreadDispatcher uiThreadDispatcher,
                                         IPrivateCancellationTokenFactory privateCancellationTokenFactory)
        {
            Settings = settings;
            PanelContext = panelContext;
            _parameterValuesSynchronizationFactory = parameterValuesSynchronizationFactory;
            _mainThreadIndicatorInstanceFactory = mainThreadIndicatorInstanceFactory;
            _dataSeriesSynchronizationServiceFactory = dataSeriesSynchronizationServiceFactory;
            _mainThreadDispatcher = mainThreadDispatcher;
            _uiThreadDispatcher = uiThreadDispatcher;
            _cancellationToken = privateCancellationTokenFactory.Create();

            YTransformation = new IndicatorYTransformation(panelContext);
            _lines = new UIThreadLineStyles(settings.LineStyles);
            _lineStylesSynchronization = lineStylesSynchronizationFactory.Create(settings, _lines);
            // Parameter values are copied into this instance's own store, which ParameterValues
            // exposes read-only.
            _parameterValues.Update(settings.ParameterValues);
            _uiThreadDataSeries = settings.Metadata.Lines
                                          .Select(line => indicatorDataSeriesFactory.Create(line, settings.Metadata, settings.InstanceId, ThreadKind.UI))
                                          .ToArray();

            // The settings event is re-raised with this instance as the argument, so listeners
            // know which indicator changed order.
            Settings.SortOrderChanged += OnSortOrderChanged;

            var dataSource = PanelContext.ChartContext.UIThreadChartDataSource;
            // If the data source is already ready, the main-thread instance is created now.
            // Otherwise the handler waits and unsubscribes itself after the first ready signal.
            if (dataSource.IsReady)
            {
                CreateMainThreadInstance();
            }
            else
            {
                dataSource.IsReadyChanged += OnDataSourceIsReadyChanged;
            }
        }

        public IPanelContext PanelContext { get; }
        public IIndicatorYTransformation YTransformation { get; }
        public IUIThreadIndicatorSettings Settings { get; }
        public IUIThreadReadOnlyLineStyles Lines => _lines;
        public IEnumerable<IndicatorDataSeries> DataSeries => _uiThreadDataSeries;
        public IUIThreadReadOnlyParameterValues ParameterValues => _parameterValues;

        public event Action<IUIThreadIndicatorInstance> SortOrderChanged;

        private void OnSortOrderChanged() => SortOrderChanged?.Invoke(this);

        /// <summary>
        /// Ignores changes to not-ready. The handler is removed before creating, so the main-thread
        /// instance is created at most once from this path.
        /// </summary>
        private void OnDataSourceIsReadyChanged()
        {
            var dataSource = PanelContext.ChartContext.UIThreadChartDataSource;
            if (!dataSource.IsReady)
            {
                return;
            }

            dataSource.IsReadyChanged -= OnDataSourceIsReadyChanged;
            CreateMainThreadInstance();
        }

        private void CreateMainThreadInstance()
        {
            var chartContext = PanelContext.ChartContext;
            var dataManager = chartContext.UIThreadChartDataSource.MainThreadChartDataSource.DataManager;
            // Gathered on the UI thread, including a dictionary snapshot of the parameter values,
            // so the main-thread action receives fixed values instead of reading the settings
            // later.
            var parameters = new MainThreadIndicatorInstanceParameters(Settings.InstanceId, chartContext.SymbolName, dataManager, Settings.Metadata,
                                                                       Settings.ParameterValues.ToDictionary(p => p.Key, p => p.Value),
                                                                       chartContext.ChartFramePeriodContext);

            _mainThreadDispatcher.ExecuteAsync(() =>
            {
                var mainThreadIndicatorInstance = _mainThreadIndicatorInstanceFactory.Create(parameters);
                _mainThreadIndicatorInstance = mainThreadIndicatorInstance;
                // The main instance's series are copied into an array and paired with the UI
                // series built in the constructor.
                _dataSeriesSynchronization = _dataSeriesSynchronizationServiceFactory.Create(mainThreadIndicatorInstance.DataSeries.ToArray(), _uiThreadDataSeries);
                // Parameter sync is created back on the UI thread. It captures the local instance,
                // so it uses the same object the field holds.
                _uiThreadDispatcher.ExecuteAsync(() => _parameterValuesSynchronization =
                                                           _parameterValuesSynchronizationFactory.Create(Settings, _parameterValues, mainThreadIndicatorInstance),
                                                 DispatcherPriority.Normal, _cancellationToken.PublicToken);
            }, DispatcherPriority.Normal, _cancellationToken.PublicToken);
        }

        public void Dispose()
        {
            // Cancels first, so creation steps still queued on either dispatcher can be skipped.
            _cancellationToken.Cancel();
            Settings.SortOrderChanged -= OnSortOrderChanged;
            // Unsubscribes whether or not creation happened, which covers an instance disposed
            // before the data source became ready.
            PanelContext.ChartContext.UIThreadChartDataSource.IsReadyChanged -= OnDataSourceIsReadyChanged;
            _lineStylesSynchronization.Dispose();
            // May still be null if the UI-thread hop never ran.
            _parameterValuesSynchronization?.Dispose();

            // The main-thread part is released on its own thread; it may not exist when creation was cancelled.
            _mainThreadDispatcher.ExecuteAsync(() =>
            {
                _dataSeriesSynchronization?.Dispose();
                _mainThreadIndicatorInstance?.Dispose();
            }, DispatcherPriority.Normal, PublicCancellationToken.None);
        }
    }
}
