/*
 * Hands out one timed retry at a time and remembers the delay used so far, so that consecutive
 * refusals wait longer and longer. Each ScheduleRetry asks the interval provider for the initial
 * or the next delay and wraps a main-thread timer in a ScheduledRetry. The retry reports back
 * through OnFinished when it is cancelled, succeeds or fails. Only a success clears the stored
 * delay, so after a failed or cancelled retry the next one starts from the grown delay.
 */
using System;
using Core.Container.Attributes;
using Mobile.Domain.Chart.ChartSource;
using Mobile.Domain.Timers;
using Mobile.Infrastructure.Server.ChartSource.RangeBars;

namespace Mobile.Infrastructure.Server.ChartSource.FrequencyLimit
{
    /// <summary>
    /// Spaces the retries of refused history requests: the first waits the initial interval, each
    /// further one the next (longer) interval, and a success starts over.
    /// </summary>
    [Export(InstanceKind.ComponentScoped, typeof(IGetBarsHistoryPromiseRetryScheduler))]
    public sealed class GetBarsHistoryPromiseRetryScheduler : IGetBarsHistoryPromiseRetryScheduler
    {
        private readonly IGetRangeBarsRetryIntervalProvider _intervalProvider;
        private readonly IActiveStateMainThreadTimerFactory _timerFactory;
        private TimeSpan? _currentDelay;
        private ScheduledRetry _scheduledRetry;

        public GetBarsHistoryPromiseRetryScheduler(IGetRangeBarsRetryIntervalProvider intervalProvider,
            IActiveStateMainThreadTimerFactory timerFactory)
        {
            _intervalProvider = intervalProvider;
            _timerFactory = timerFactory;
        }

        public bool IsStarted => _scheduledRetry != null;

        public IScheduledRetry ScheduleRetry()
        {
            // With GetRangeBarsRetryIntervalProvider the delays run 1 s, 2 s, 4 s and so on,
            // capped at 60 s, until a success sets this back to null.
            _currentDelay = _currentDelay == null
                ? _intervalProvider.GetInitialInterval()
                : _intervalProvider.GetNextInterval(_currentDelay.Value);
            _scheduledRetry = new ScheduledRetry(this, _timerFactory, _currentDelay.Value);
            return _scheduledRetry;
        }

        private void OnFinished(ScheduledRetry retry, bool succeeded)
        {
            // Only the current retry is forgotten; a superseded retry that finishes late must not
            // clear a newer one.
            if (_scheduledRetry == retry)
                _scheduledRetry = null;
            if (succeeded)
                _currentDelay = null;
        }

        private sealed class ScheduledRetry : IScheduledRetry
        {
            private readonly GetBarsHistoryPromiseRetryScheduler _owner;
            private IActiveStateMainThreadTimer _timer;

            public ScheduledRetry(GetBarsHistoryPromiseRetryScheduler owner, IActiveStateMainThreadTimerFactory timerFactory, TimeSpan delay)
            {
                _owner = owner;
                _timer = timerFactory.CreateActiveStateMainThreadTimer(OnTick, delay);
            }

            public event Action Retry;

            public void Cancel()
            {
                StopTimer();
                _owner.OnFinished(this, false);
            }

            public void SignalSucceeded()
            {
                StopTimer();
                _owner.OnFinished(this, true);
            }

            public void SignalFailed(ChartSourceErrorType error)
            {
                StopTimer();
                _owner.OnFinished(this, false);
            }

            private void OnTick()
            {
                // The timer is stopped before Retry fires, so each ScheduledRetry ticks at most
                // once. It stays current until the caller signals success, failure or cancel.
                StopTimer();
                Retry?.Invoke();
            }

            private void StopTimer()
            {
                // A null timer means it was already stopped, so signalling after a tick, or twice,
                // does nothing more to it.
                if (_timer == null)
                    return;
                _timer.Tick -= OnTick;
                _timer.Stop();
                _timer.Dispose();
                _timer = null;
            }
        }
    }
}
