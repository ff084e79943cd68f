/*
 * Merges bursts of RaiseIfNeeded calls into one Raised event per interval. The first call starts
 * the UI-thread timer, and calls made while it runs do nothing. On the tick the timer stops before
 * handlers run, so a call made during or after them starts a fresh interval.
 */
using System;
using Core.Tools.Threading.Timers;

namespace Mobile.Domain.Timers
{
    public class EventWithThrottling : IEventWithThrottling
    {
        private readonly IUIThreadTimer _timer;
        private readonly bool _captureOutlyingExceptions;

        public EventWithThrottling(IUIThreadTimer timer, TimeSpan throttlingInterval, bool captureOutlyingExceptions, TimerPriority timerPriority)
        {
            _timer = timer;
            _captureOutlyingExceptions = captureOutlyingExceptions;
            // Negative intervals are clamped to zero here and in the ThrottlingInterval setter.
            _timer.Interval = throttlingInterval < TimeSpan.Zero ? TimeSpan.Zero : throttlingInterval;
            _timer.Priority = timerPriority;
            _timer.Tick += OnTick;
        }

        public event Action Raised;

        public TimeSpan ThrottlingInterval
        {
            get => _timer.Interval;
            set => _timer.Interval = value < TimeSpan.Zero ? TimeSpan.Zero : value;
        }

        public void RaiseIfNeeded()
        {
            // Once the timer is disposed no further start happens, so calls made after Dispose are
            // silently dropped.
            if (!_timer.IsDisposed && !_timer.IsStarted)
            {
                _timer.Start();
            }
        }

        private void OnTick()
        {
            _timer.Stop();

            try
            {
                Raised?.Invoke();
            }
            catch (Exception) when (_captureOutlyingExceptions)
            {
            }
        }

        public void Dispose()
        {
            _timer.Tick -= OnTick;
            _timer.Dispose();
        }
    }
}
