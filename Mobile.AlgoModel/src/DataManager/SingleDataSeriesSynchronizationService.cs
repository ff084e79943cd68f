/*
 * Mirrors one main-thread indicator series into a UI-thread series. Every change is read on the
 * main thread when its event fires, and a write is queued to the UI dispatcher. A single changed
 * value queues one index write, while a full change queues a ResetTo with a copied list. After
 * Dispose, the events are detached and writes that are still queued do nothing.
 */
using System.Collections.Generic;
using Core.Tools.Cancellation;
using Core.Tools.Threading;
using Mobile.Domain.DataSeries;

namespace Mobile.AlgoModel.DataManager
{
    /// <inheritdoc />
    /// <remarks>Values are read on the main thread, where the source series changes, and written on the UI thread.</remarks>
    public sealed class SingleDataSeriesSynchronizationService : ISingleDataSeriesSynchronizationService
    {
        private readonly IndicatorDataSeries _mainThreadDataSeries;
        private readonly IndicatorDataSeries _uiThreadDataSeries;
        private readonly IUIThreadDispatcher _uiThreadDispatcher;
        /// <summary>
        /// Set by Dispose and checked inside each queued UI action.
        /// </summary>
        private bool _isDisposed;

        public SingleDataSeriesSynchronizationService(IndicatorDataSeries mainThreadDataSeries,
            IndicatorDataSeries uiThreadDataSeries, IUIThreadDispatcher uiThreadDispatcher)
        {
            _mainThreadDataSeries = mainThreadDataSeries;
            _uiThreadDataSeries = uiThreadDataSeries;
            _uiThreadDispatcher = uiThreadDispatcher;

            _mainThreadDataSeries.ValueChanged += OnValueChanged;
            _mainThreadDataSeries.AllValuesChanged += OnAllValuesChanged;
            // Copies the current values once, so the UI series starts out matching before any
            // event fires.
            OnAllValuesChanged(_mainThreadDataSeries);
        }

        private void OnValueChanged(WritableDataSeries<double> series, int index)
        {
            // The value is read now on the main thread, so the queued write uses it and not a
            // later one.
            var value = series[index];
            ScheduleToUIThread(() => _uiThreadDataSeries[index] = value);
        }

        private void OnAllValuesChanged(WritableDataSeries<double> series)
        {
            // Copied into a new list on the main thread; the UI action keeps that list and does
            // not touch the source series.
            var values = new List<double>(series.Count);
            for (var i = 0; i < series.Count; i++)
                values.Add(series[i]);
            ScheduleToUIThread(() => _uiThreadDataSeries.ResetTo(values));
        }

        private void ScheduleToUIThread(System.Action action)
        {
            _uiThreadDispatcher.ExecuteAsync(() =>
            {
                if (!_isDisposed)
                    action();
            }, PublicCancellationToken.None);
        }

        public void Dispose()
        {
            // The flag is set first, so writes already queued are skipped even though the events
            // are removed after it.
            _isDisposed = true;
            _mainThreadDataSeries.ValueChanged -= OnValueChanged;
            _mainThreadDataSeries.AllValuesChanged -= OnAllValuesChanged;
        }
    }
}
