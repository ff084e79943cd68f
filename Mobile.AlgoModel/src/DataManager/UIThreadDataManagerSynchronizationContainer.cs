/*
 * Creates the main-thread manager on the main thread and forwards its four events to the UI-thread
 * manager. For data events, the full columns are copied on the main thread when the event fires.
 * The UI thread then resets its series from that copy and raises the same event. Before-history
 * and load-state events carry no data and are forwarded alone. Both the queued actions and the
 * subscriptions check _isDisposed, so nothing reaches the UI manager after Dispose.
 */
using System;
using System.Linq;
using Core.Container.Attributes;
using Core.Tools.Cancellation;
using Core.Tools.Extensions;
using Core.Tools.Threading;
using Mobile.AlgoModel.Chart;

namespace Mobile.AlgoModel.DataManager
{
    /// <summary>
    /// Creates the main-thread data manager behind a UI-thread one and copies every change of it to the
    /// UI thread: the columns are snapshotted on the main thread and applied on the UI thread.
    /// </summary>
    [Export(InstanceKind.Transient, typeof(IUIThreadDataManagerSynchronizationContainer))]
    public sealed class UIThreadDataManagerSynchronizationContainer : IUIThreadDataManagerSynchronizationContainer
    {
        private readonly IUIThreadDataManager _uiThreadDataManager;
        private readonly IMainThreadDataManagerFactory _mainThreadDataManagerFactory;
        private readonly IMainThreadDispatcher _mainThreadDispatcher;
        private readonly IUIThreadDispatcher _uiThreadDispatcher;
        /// <summary>
        /// Null until CreateMainThreadValue's action has run on the main thread.
        /// </summary>
        private IMainThreadDataManager _mainThreadDataManager;
        /// <summary>
        /// Read inside actions on both threads, so Dispose stops work already queued on either one.
        /// </summary>
        private bool _isDisposed;

        public UIThreadDataManagerSynchronizationContainer(IUIThreadDataManager uiThreadDataManager, IMainThreadDataManagerFactory mainThreadDataManagerFactory,
            IMainThreadDispatcher mainThreadDispatcher, IUIThreadDispatcher uiThreadDispatcher)
        {
            _uiThreadDataManager = uiThreadDataManager;
            _mainThreadDataManagerFactory = mainThreadDataManagerFactory;
            _mainThreadDispatcher = mainThreadDispatcher;
            _uiThreadDispatcher = uiThreadDispatcher;
        }

        public event Action<IMainThreadDataManager> MainThreadValueCreated;

        /// <summary>
        /// Can be called more than once; only the first action to run creates a manager, and after
        /// Dispose none is created.
        /// </summary>
        public void CreateMainThreadValue()
        {
            _mainThreadDispatcher.ExecuteAsync(() =>
            {
                if (_isDisposed || _mainThreadDataManager != null)
                {
                    return;
                }
                _mainThreadDataManager = _mainThreadDataManagerFactory.Create();
                // Handlers are attached before MainThreadValueCreated fires, so data that
                // subscribers load during the event is already copied.
                _mainThreadDataManager.BeforeHistoricalDataChanged += OnBeforeHistoricalDataChanged;
                _mainThreadDataManager.AllDataSeriesChanged += OnAllDataSeriesChanged;
                _mainThreadDataManager.SingleItemChanged += OnSingleItemChanged;
                _mainThreadDataManager.IsHistoryLoadedChanged += OnIsHistoryLoadedChanged;
                MainThreadValueCreated.Raise(_mainThreadDataManager);
            }, DispatcherPriority.Normal, PublicCancellationToken.None);
        }

        private void OnBeforeHistoricalDataChanged()
        {
            // No data is copied here; the UI manager keeps its old bars until AllDataSeriesChanged
            // is applied.
            ScheduleToUIThread(_uiThreadDataManager.RaiseBeforeHistoricalDataChanged);
        }

        private void OnAllDataSeriesChanged()
        {
            // The snapshot is taken now on the main thread, so the UI applies the columns as they
            // were at this event, even if more changes follow before it runs.
            var apply = Snapshot();
            ScheduleToUIThread(() =>
            {
                apply();
                // Applying before raising lets UI handlers read the new values.
                _uiThreadDataManager.RaiseAllDataSeriesChanged();
            });
        }

        private void OnSingleItemChanged(SingleItemChangedEventArgs args)
        {
            // Even a one-bar change copies every column in full.
            var apply = Snapshot();
            ScheduleToUIThread(() =>
            {
                apply();
                _uiThreadDataManager.RaiseSingleItemChanged(args);
            });
        }

        private void OnIsHistoryLoadedChanged()
        {
            // The flag is read now; UpdateIsHistoryLoaded ignores a value that does not change
            // anything.
            var isHistoryLoaded = _mainThreadDataManager.IsHistoryLoaded;
            ScheduleToUIThread(() => _uiThreadDataManager.UpdateIsHistoryLoaded(isHistoryLoaded));
        }

        private Action Snapshot()
        {
            // ToList copies each series' Data, and the closure keeps only those copies and never
            // the source.
            var source = _mainThreadDataManager;
            var chartFramePeriod = source.ChartFramePeriod;
            var openTime = source.OpenTime.Data.ToList();
            var open = source.Open.Data.ToList();
            var high = source.High.Data.ToList();
            var low = source.Low.Data.ToList();
            var close = source.Close.Data.ToList();
            var tickVolume = source.TickVolume.Data.ToList();
            var ask = source.Ask.Data.ToList();
            var isRealBid = source.IsRealBid.Data.ToList();
            var isRealAsk = source.IsRealAsk.Data.ToList();
            return () =>
            {
                // The period is copied too, so a period change reaches the UI with the next data
                // event.
                _uiThreadDataManager.ChartFramePeriod = chartFramePeriod;
                _uiThreadDataManager.OpenTime.ResetTo(openTime);
                _uiThreadDataManager.Open.ResetTo(open);
                _uiThreadDataManager.High.ResetTo(high);
                _uiThreadDataManager.Low.ResetTo(low);
                _uiThreadDataManager.Close.ResetTo(close);
                _uiThreadDataManager.TickVolume.ResetTo(tickVolume);
                _uiThreadDataManager.Ask.ResetTo(ask);
                _uiThreadDataManager.IsRealBid.ResetTo(isRealBid);
                _uiThreadDataManager.IsRealAsk.ResetTo(isRealAsk);
            };
        }

        private void ScheduleToUIThread(Action action)
        {
            _uiThreadDispatcher.ExecuteAsync(() =>
            {
                // The disposed check runs on the UI thread when the action runs, so actions queued
                // before Dispose are skipped.
                if (!_isDisposed)
                {
                    action();
                }
            }, DispatcherPriority.Normal, PublicCancellationToken.None);
        }

        public void Dispose()
        {
            _isDisposed = true;
            // If the manager has not been created yet, the pending creation action sees
            // _isDisposed and returns, so there is nothing to detach.
            var mainThreadDataManager = _mainThreadDataManager;
            if (mainThreadDataManager == null)
            {
                return;
            }
            // Handlers are detached on the main thread, where the manager raises its events.
            _mainThreadDispatcher.ExecuteAsync(() =>
            {
                mainThreadDataManager.BeforeHistoricalDataChanged -= OnBeforeHistoricalDataChanged;
                mainThreadDataManager.AllDataSeriesChanged -= OnAllDataSeriesChanged;
                mainThreadDataManager.SingleItemChanged -= OnSingleItemChanged;
                mainThreadDataManager.IsHistoryLoadedChanged -= OnIsHistoryLoadedChanged;
            }, DispatcherPriority.Normal, PublicCancellationToken.None);
        }
    }
}
