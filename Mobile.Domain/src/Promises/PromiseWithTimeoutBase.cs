/*
 * Base for promises that race a result against a main-thread timer started at construction.
 * Subclasses decide what a timeout produces, and only the first completion is raised.
 */
using System;
using System.Threading;
using Core.Tools.Implementation.Threading.Timers;
using Core.Tools.Threading.Timers;
using Core.Tools.Threading.Timers.PowerConsuming;

namespace Mobile.Domain.Promises
{
    public abstract class PromiseWithTimeoutBase<TResult> : Promise<TResult> where TResult : PromiseResult
    {
        protected PromiseWithTimeoutBase(IPowerConsumingMainThreadTimerFactory timerFactory, TimeSpan timeoutInterval, CancellationToken cancellationToken) : base(cancellationToken)
        {
            _timer = timerFactory.Create(ScheduleMode.AfterFirstInterval);
            _timer.Interval = timeoutInterval;
            _timer.Tick += OnTimeout;
            _timer.Start();
        }

        protected PromiseWithTimeoutBase(IPowerConsumingMainThreadTimerFactory timerFactory, TimeSpan timeoutInterval) : this(timerFactory, timeoutInterval, CancellationToken.None)
        {
            
        }

        protected void RaiseCompleteWithSynchronization(TResult promiseResult)
        {
            // Atomically changes the flag from 0 to 1, so only the first of the timer and the real
            // result raises completion; later calls do nothing.
            if (Interlocked.CompareExchange(ref _hasBeenCompletedTimes, 1, 0) == 0)
            {
                RaiseCompleted(promiseResult);
            }
        }

        protected override void Cleanup()
        {
            // Unhooked before disposal, so the timer can no longer call OnTimeout.
            _timer.Tick -= OnTimeout;
            _timer.Dispose();
            base.Cleanup();
        }
        
        protected abstract void OnTimeout();

        private readonly IPowerConsumingMainThreadTimer _timer;
        private int _hasBeenCompletedTimes;
    }
}
