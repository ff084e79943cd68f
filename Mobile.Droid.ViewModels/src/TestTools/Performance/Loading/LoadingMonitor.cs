using System;
using System.Threading;
using Core.Tools.Extensions;
using Core.Tools.Threading;
using Core.Tools.Time;

namespace Mobile.Droid.ViewModels.TestTools.Performance.Loading
{
    /// <summary>
    /// Once a period a low-priority probe is queued on the dispatcher. Loading is the probe's wait
    /// as a percentage of the period (capped at 100), so an idle dispatcher reads 0.
    /// </summary>
    public sealed class LoadingMonitor : ILoadingMonitor
    {
        public const int ProbePeriodInMilliseconds = 1000;

        private readonly IThreadDispatcher _dispatcher;
        private readonly IThreadingTimer _timer;
        private int _loading;
        private volatile bool _isDisposed;

        public LoadingMonitor(IThreadDispatcher dispatcher, ITimerFactory timerFactory)
        {
            _dispatcher = dispatcher;
            _timer = timerFactory.CreateThreadingTimer(PostProbe, 0, ProbePeriodInMilliseconds);
        }

        public int Loading => Volatile.Read(ref _loading);

        public event Action Changed;

        private void PostProbe()
        {
            DispatcherProbe.Post(_dispatcher, DispatcherPriority.Low, OnProbeRun);
        }

        private void OnProbeRun(long waitedMilliseconds)
        {
            if (_isDisposed)
            {
                return;
            }

            Volatile.Write(ref _loading, (int)Math.Min(100, waitedMilliseconds * 100 / ProbePeriodInMilliseconds));
            Changed.Raise();
        }

        public void Dispose()
        {
            _isDisposed = true;
            _timer.Dispose();
        }
    }
}
