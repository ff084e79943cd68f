/*
 * Gives the UI thread a facade over a chart data source that lives on the main thread. At
 * construction it asks a synchronization container to create the main-thread data manager. When
 * that manager arrives, it builds the main-thread chart data source, wires its loading and error
 * events, and posts the ready state to the UI thread. Load and LoadHistoryAsync are posted to the
 * main thread, while Error and HasMoreHistory are copied back to the UI thread asynchronously.
 * Dispose starts on the UI thread and finishes the teardown on the main thread.
 */
using System;
using Mobile.Domain.Application.Events;
using Mobile.Domain.Application.Ready;
using Mobile.Domain.Chart.ChartSource;
using Mobile.Domain.Repositories;
using Mobile.Domain.ChartFrames;
using Core.Container;
using Core.Container.Attributes;
using Core.Tools.Extensions;
using Core.Tools.Threading;
using Core.Tools.Threading.Asserts;
using Mobile.AlgoModel.Chart;
using Mobile.AlgoModel.DataManager;
using Mobile.ViewModels.Chart.LazyLoading;

namespace Mobile.ViewModels.Chart.DataSource
{
    [Export(InstanceKind.Singleton, "Chart", typeof(IMobileUIThreadChartDataSource))]
    public class MobileUIThreadChartDataSource : IMobileUIThreadChartDataSource
    {
        /// <summary>
        /// Lazy, so the factory is resolved only when the main-thread data manager is created.
        /// </summary>
        private readonly Lazy<IMainThreadChartDataSourceFactory> _mainChartDataSourceFactory;
        private readonly IMainThreadDispatcher _mainThreadDispatcher;
        private readonly IUIThreadReadOnlyDataManager _uiThreadDataManager;
        private readonly IUIThreadDataManagerSynchronizationContainer _uiThreadDataManagerSynchronizationContainer;
        private readonly IUIThreadDispatcher _uiThreadDispatcher;
        /// <summary>
        /// A listener-based counterpart of IsReadyChanged, bound to the UI thread kind. It is
        /// notified after the plain events.
        /// </summary>
        private readonly Event<IIsReadyChangedListener> _isReadyChangedEvent = new Event<IIsReadyChangedListener>(ThreadKind.Ui);
        private ChartSourceErrorType? _error;

        public MobileUIThreadChartDataSource(IUIThreadDataManager uiThreadDataManager,
            Lazy<IMainThreadChartDataSourceFactory> mainChartDataSourceFactory, IMainThreadDispatcher mainThreadDispatcher,
            IUIThreadDispatcher uiThreadDispatcher,
            IFactory<IUIThreadDataManager, IUIThreadDataManagerSynchronizationContainer> uiThreadDataManagerSynchronizationContainerFactory)
        {
            ThreadAssert.IsUI();

            _uiThreadDataManager = uiThreadDataManager;
            _mainChartDataSourceFactory = mainChartDataSourceFactory;
            _mainThreadDispatcher = mainThreadDispatcher;
            _uiThreadDispatcher = uiThreadDispatcher;

            _uiThreadDataManagerSynchronizationContainer = uiThreadDataManagerSynchronizationContainerFactory.Create(uiThreadDataManager);
            _uiThreadDataManagerSynchronizationContainer.MainThreadValueCreated += OnMainThreadValueCreated;
            // The handler is attached before the creation request, so the callback is not missed
            // even if it fires during this call.
            _uiThreadDataManagerSynchronizationContainer.CreateMainThreadValue();
        }

        public event Action IsHistoryLoadedChanged
        {
            add => _uiThreadDataManager.IsHistoryLoadedChanged += value;
            remove => _uiThreadDataManager.IsHistoryLoadedChanged -= value;
        }
        public event Action ErrorUpdated;

        public IMainThreadChartDataSource MainThreadChartDataSource { get; private set; }
        public bool IsHistoryLoaded => _uiThreadDataManager.IsHistoryLoaded;
        public bool IsReady { get; private set; }
        public event Action IsReadyChanged;
        public event Action Ready;
        public event Action NotReady;
        public bool HasMoreHistory { get; private set; }

        public void Load(string symbolCode, ChartFramePeriod chartFramePeriod)
        {
            ThreadAssert.IsUI();

            // If the main-thread source does not exist yet when this runs, the null-conditional
            // call drops the load instead of queuing it for later.
            ScheduleToMainThread(() => MainThreadChartDataSource?.Load(symbolCode, chartFramePeriod));
        }

        public void LoadHistoryAsync()
        {
            ThreadAssert.IsUI();

            ScheduleToMainThread(() => MainThreadChartDataSource?.LoadHistoryAsync());
        }

        public ChartSourceErrorType? Error
        {
            get => _error;
            private set
            {
                // ErrorUpdated fires only on an actual change, including a change back to null.
                // Error is assigned only inside actions posted to the UI thread.
                if (_error == value) return;
                _error = value;

                ErrorUpdated.Raise();
            }
        }

        public IEvent<IIsReadyChangedListener> IsReadyChangedEvent => _isReadyChangedEvent;

        private void OnMainThreadValueCreated(IMainThreadDataManager mainThreadDataManager)
        {
            MainThreadChartDataSource = _mainChartDataSourceFactory.Value.Create(mainThreadDataManager).NotNull();
            MainThreadChartDataSource.IsLoadingChanged += OnMainThreadChartDataSourceIsLoadingChanged;
            MainThreadChartDataSource.ErrorHandled += UpdateError;
            // Reads the current error once, because an error handled before these subscriptions
            // would otherwise go unseen.
            UpdateError();

            // Ready state is posted rather than set directly, so UI listeners see it on the UI
            // thread after the source and its handlers are in place.
            ScheduleToUIThread(() =>
            {
                IsReady = true;
                Ready.Raise();
                IsReadyChanged.Raise();
                _isReadyChangedEvent.ForEachListener(listener => listener.OnIsReadyChanged(this));
            });
        }

        private void UpdateError()
        {
            ScheduleToUIThread(() => Error = MainThreadChartDataSource?.Error);
        }

        private void OnMainThreadChartDataSourceIsLoadingChanged()
        {
            ThreadAssert.IsMain();

            // Comparing with true makes a missing source yield false instead of null.
            ScheduleToUIThread(() => HasMoreHistory = MainThreadChartDataSource?.HasMoreHistory == true);

            UpdateError();
        }

        private void ScheduleToMainThread(Action action)
        {
            _mainThreadDispatcher.ExecuteAsync(action);
        }

        private void ScheduleToUIThread(Action action)
        {
            _uiThreadDispatcher.ExecuteAsync(action);
        }

        private void DisposeInMainThread()
        {
            // Handlers are removed before the source is disposed, so no further loading or error
            // callbacks reach this object.
            _uiThreadDataManagerSynchronizationContainer.MainThreadValueCreated -= OnMainThreadValueCreated;

            if (MainThreadChartDataSource != null)
            {
                MainThreadChartDataSource.IsLoadingChanged -= OnMainThreadChartDataSourceIsLoadingChanged;
                MainThreadChartDataSource.ErrorHandled -= UpdateError;
                MainThreadChartDataSource.Dispose();
            }
        }

        public void Dispose()
        {
            ThreadAssert.IsUI();

            // The container is disposed at once on the UI thread, while the rest of the teardown
            // waits for the main thread.
            _uiThreadDataManagerSynchronizationContainer.Dispose();

            ScheduleToMainThread(DisposeInMainThread);
        }
    }
}
