using System.Threading;
using Core.Tools.Threading;
using Core.Tools.Time;

namespace Mobile.Droid.ViewModels.TestTools.Performance.QueueSize
{
    /// <summary>
    /// Every period one probe per priority is queued on the dispatcher; a count is the number of
    /// probes of that priority still waiting, so it grows while the queue falls behind.
    /// </summary>
    public sealed class QueueSizeMonitor : IQueueSizeMonitor
    {
        public const int ProbePeriodInMilliseconds = 200;

        private readonly IThreadDispatcher _dispatcher;
        private readonly IThreadingTimer _timer;
        private int _highCount;
        private int _middleCount;
        private int _lowCount;

        public QueueSizeMonitor(IThreadDispatcher dispatcher, ITimerFactory timerFactory)
        {
            _dispatcher = dispatcher;
            _timer = timerFactory.CreateThreadingTimer(PostProbes, 0, ProbePeriodInMilliseconds);
        }

        public int HighCount => Volatile.Read(ref _highCount);
        public int MiddleCount => Volatile.Read(ref _middleCount);
        public int LowCount => Volatile.Read(ref _lowCount);

        private void PostProbes()
        {
            Interlocked.Increment(ref _highCount);
            DispatcherProbe.Post(_dispatcher, DispatcherPriority.High, _ => Interlocked.Decrement(ref _highCount));
            Interlocked.Increment(ref _middleCount);
            DispatcherProbe.Post(_dispatcher, DispatcherPriority.Middle, _ => Interlocked.Decrement(ref _middleCount));
            Interlocked.Increment(ref _lowCount);
            DispatcherProbe.Post(_dispatcher, DispatcherPriority.Low, _ => Interlocked.Decrement(ref _lowCount));
        }

        public void Dispose()
        {
            _timer.Dispose();
        }
    }
}
