/*
 * A timer posts a high-priority probe to the UI dispatcher every SamplingPeriodInMilliseconds,
 * starting at once. The probe reports how long it waited, and AddWait stores that wait in a fixed
 * ring of SamplesInWindow slots. Loading and MaxWaitingTimeInMilliseconds compute their values
 * from the filled slots. All access to the ring goes through _sync.
 */
using System.Linq;
using Core.Tools.Threading;
using Core.Tools.Time;

namespace Mobile.Droid.ViewModels.TestTools.Performance.Sampling
{
    /// <summary>
    /// Samples the UI thread with a high-priority probe every period and keeps the waits of the
    /// last second. Loading is the share of those samples that waited longer than one frame.
    /// </summary>
    public sealed class UIThreadSamplingMonitor : IUIThreadSamplingMonitor
    {
        public const int SamplingPeriodInMilliseconds = 100;
        public const int SamplesInWindow = 10;
        public const int FrameInMilliseconds = 16;

        /// <summary>
        /// This guards the ring and both counters, which are written by the probe callback and read
        /// by the getters, possibly from other threads.
        /// </summary>
        private readonly object _sync = new object();
        /// <summary>
        /// In the ring buffer, _next is the slot written next and _count is how many slots hold
        /// samples, at most SamplesInWindow.
        /// </summary>
        private readonly long[] _waits = new long[SamplesInWindow];
        private readonly IThreadingTimer _timer;
        private readonly IUIThreadDispatcher _uiThreadDispatcher;
        private int _next;
        private int _count;

        public UIThreadSamplingMonitor(IUIThreadDispatcher uiThreadDispatcher, ITimerFactory timerFactory)
        {
            _uiThreadDispatcher = uiThreadDispatcher;
            _timer = timerFactory.CreateThreadingTimer(Sample, 0, SamplingPeriodInMilliseconds);
        }

        public int Loading
        {
            get
            {
                lock (_sync)
                {
                    // Take(_count) ignores slots never written. The integer division truncates,
                    // and a wait of exactly 16 ms does not count. For example, waits of 20, 5, 30
                    // and 10 give 2 * 100 / 4 = 50.
                    return _count == 0 ? 0 : _waits.Take(_count).Count(w => w > FrameInMilliseconds) * 100 / _count;
                }
            }
        }

        public int MaxWaitingTimeInMilliseconds
        {
            get
            {
                lock (_sync)
                {
                    // Before the first sample the result is 0 instead of Max throwing on an empty
                    // sequence; the long maximum is cast to int.
                    return _count == 0 ? 0 : (int)_waits.Take(_count).Max();
                }
            }
        }

        private void Sample()
        {
            // Only posts the probe; AddWait runs later, when the probe reports its wait.
            DispatcherProbe.Post(_uiThreadDispatcher, DispatcherPriority.High, AddWait);
        }

        private void AddWait(long waitedMilliseconds)
        {
            lock (_sync)
            {
                _waits[_next] = waitedMilliseconds;
                // After the tenth sample, _next wraps to 0 and the next wait overwrites the
                // oldest; _count stays at 10.
                _next = (_next + 1) % SamplesInWindow;
                if (_count < SamplesInWindow)
                {
                    _count++;
                }
            }
        }

        public void Dispose()
        {
            // Stops further probes from being posted; the ring keeps its last values.
            _timer.Dispose();
        }
    }
}
