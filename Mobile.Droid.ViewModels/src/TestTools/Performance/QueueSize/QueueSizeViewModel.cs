/*
 * Every second, reads the high, middle and low queue counts from a monitor built for one
 * dispatcher. It posts them as text to the main thread at low priority. The timer and the monitor
 * are both owned by this view model and disposed with it.
 */
using System.Threading;
using Core.Container;
using Core.Tools.Threading;
using Core.Tools.Time;
using Mobile.ViewModels.Base;

namespace Mobile.Droid.ViewModels.TestTools.Performance.QueueSize
{
    /// <summary>
    /// Reads the queue sizes of one dispatcher once a second and shows them on the main thread.
    /// </summary>
    public sealed class QueueSizeViewModel : ViewModel, IQueueSizeViewModel
    {
        public const int RefreshPeriodInMilliseconds = 1000;

        private readonly IMainThreadDispatcher _mainThreadDispatcher;
        private readonly IQueueSizeMonitor _monitor;
        private readonly IThreadingTimer _timer;
        private string _high;
        private string _middle;
        private string _low;

        public QueueSizeViewModel(IThreadDispatcher dispatcher, IFactory<IThreadDispatcher, IQueueSizeMonitor> queueSizeMonitorFactory, IMainThreadDispatcher mainThreadDispatcher, ITimerFactory timerFactory)
        {
            _mainThreadDispatcher = mainThreadDispatcher;
            _monitor = queueSizeMonitorFactory.Create(dispatcher);
            // The due time equals the period, so the first read comes one second after creation.
            // Until then High, Middle and Low stay null.
            _timer = timerFactory.CreateThreadingTimer(Refresh, RefreshPeriodInMilliseconds, RefreshPeriodInMilliseconds);
        }

        public string High
        {
            get => _high;
            private set => SetProperty(ref _high, value);
        }

        public string Middle
        {
            get => _middle;
            private set => SetProperty(ref _middle, value);
        }

        public string Low
        {
            get => _low;
            private set => SetProperty(ref _low, value);
        }

        private void Refresh()
        {
            // All three counts are read on the timer's thread before posting, so the lambda works
            // on copies and never touches the monitor.
            int high = _monitor.HighCount, middle = _monitor.MiddleCount, low = _monitor.LowCount;

            // The three setters run in one posted action, so the view sees them updated together
            // on the main thread.
            _mainThreadDispatcher.ExecuteAsync(() =>
            {
                High = high.ToString();
                Middle = middle.ToString();
                Low = low.ToString();
            }, DispatcherPriority.Low, CancellationToken.None);
        }

        public void Dispose()
        {
            // The timer is stopped before the monitor is disposed, so no new tick is scheduled
            // against a disposed monitor.
            _timer.Dispose();
            _monitor.Dispose();
        }
    }
}
