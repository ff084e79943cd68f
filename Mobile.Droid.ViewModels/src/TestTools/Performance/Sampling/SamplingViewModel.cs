/*
 * Creates its own UI thread sampling monitor. Every second, starting one second in, it reads the
 * monitor's loading percentage and longest wait on the timer's thread. It posts both values to the
 * main thread at low priority. Disposing stops the timer and then the monitor it created.
 */
using System.Threading;
using Core.Container;
using Core.Tools.Threading;
using Core.Tools.Time;
using Mobile.ViewModels.Base;

namespace Mobile.Droid.ViewModels.TestTools.Performance.Sampling
{
    /// <summary>
    /// Shows the UI thread sampling, read once a second and set on the main thread.
    /// </summary>
    public sealed class SamplingViewModel : ViewModel, ISamplingViewModel
    {
        public const int RefreshPeriodInMilliseconds = 1000;

        private readonly IMainThreadDispatcher _mainThreadDispatcher;
        private readonly IUIThreadSamplingMonitor _monitor;
        private readonly IThreadingTimer _timer;
        private int _loading;
        private int _maxWaitingTimeInMilliseconds;

        public SamplingViewModel(IFactory<IUIThreadSamplingMonitor> samplingMonitorFactory, IMainThreadDispatcher mainThreadDispatcher, ITimerFactory timerFactory)
        {
            _mainThreadDispatcher = mainThreadDispatcher;
            _monitor = samplingMonitorFactory.Create();
            // The first refresh comes one period after creation, so until then both properties
            // show 0.
            _timer = timerFactory.CreateThreadingTimer(Refresh, RefreshPeriodInMilliseconds, RefreshPeriodInMilliseconds);
        }

        public int Loading
        {
            get => _loading;
            private set => SetProperty(ref _loading, value);
        }

        public int MaxWaitingTimeInMilliseconds
        {
            get => _maxWaitingTimeInMilliseconds;
            private set => SetProperty(ref _maxWaitingTimeInMilliseconds, value);
        }

        private void Refresh()
        {
            // Both values are copied on the timer's thread, so the posted lambda never reads the
            // monitor on the main thread.
            int loading = _monitor.Loading, maxWaitingTime = _monitor.MaxWaitingTimeInMilliseconds;

            _mainThreadDispatcher.ExecuteAsync(() =>
            {
                Loading = loading;
                MaxWaitingTimeInMilliseconds = maxWaitingTime;
            }, DispatcherPriority.Low, CancellationToken.None);
        }

        public void Dispose()
        {
            _timer.Dispose();
            _monitor.Dispose();
        }
    }
}
