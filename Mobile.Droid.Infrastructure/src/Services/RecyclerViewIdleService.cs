/*
 * Queues actions to run only while a list is idle. Each scroll marks the state as scrolled
 * recently and restarts a 200 ms timer. When the timer fires, the state becomes idle and queued
 * actions run one per background-priority UI dispatch. A scroll between dispatches stops that
 * chain, and the next tick restarts it. Dispose cancels pending dispatches, stops the timer and
 * detaches from scroll events.
 */
using System;
using System.Collections.Generic;
using System.Threading;
using Core.Tools.Cancellation;
using Core.Tools.Implementation.Threading.Timers;
using Core.Tools.Instrumentation;
using Core.Tools.Threading;
using Core.Tools.Threading.Asserts;
using Mobile.Domain.TestInstrumentation;

namespace Mobile.Droid.Infrastructure.Services
{
    public class RecyclerViewIdleService : MemoryTrackingObject, IRecyclerViewIdleService, IRecyclerEventsListener
    {
        public const int IdleTimeoutMilliseconds = 200;

        private readonly IPrivateCancellationToken _cancellationToken = new PrivateCancellationToken();
        private readonly Queue<IdleOperation> _operationQueue = new Queue<IdleOperation>();
        private readonly IRecyclerViewEvents _recyclerViewEvents;

        private readonly ISystemTimer _timer;
        private readonly IUIThreadDispatcher _uiThreadDispatcher;
        private RecyclerViewIdleServiceState _state;

        public RecyclerViewIdleService(
            IRecyclerViewEvents recyclerViewEvents,
            ISystemTimersFactory timerFactory,
            IUIThreadDispatcher uiThreadDispatcher)
        {
            ThreadAssert.IsUI();

            _recyclerViewEvents = recyclerViewEvents;
            _uiThreadDispatcher = uiThreadDispatcher;
            _recyclerViewEvents.Event.AddListener(this);
            // The timer is created stopped, with infinite due time and period. StartTimer arms it
            // for a single tick.
            _timer = timerFactory.Create(OnThreadingTimerTick, Timeout.Infinite, Timeout.Infinite);
        }

        public void OnScrollChanged()
        {
            // Every scroll pushes the tick back. Example: scrolls at 0, 150 and 300 ms give a
            // single tick at about 500 ms.
            _state = RecyclerViewIdleServiceState.ScrolledRecently;
            StopTimer();
            StartTimer();
        }

        public void ExecuteWhenIdle(
            Action action,
            string operationLabel,
            IPublicCancellationToken cancellationToken)
        {
            ThreadAssert.IsUI();

            _operationQueue.Enqueue(new IdleOperation(action, operationLabel, cancellationToken));

            // In the idle state the chain starts at once; otherwise the next timer tick starts it.
            if (_state == RecyclerViewIdleServiceState.Idle)
                ScheduleNextOperation();
        }

        private void OnThreadingTimerTick()
        {
            // Stopping the timer first keeps each tick one-shot until the next scroll rearms it.
            StopTimer();
            _state = RecyclerViewIdleServiceState.Idle;
            ScheduleNextOperation();
        }

        private void ScheduleNextOperation()
        {
            _uiThreadDispatcher
                .ExecuteAsync(ExecuteNextOperation, DispatcherPriority.Background, _cancellationToken.PublicToken);
        }

        private void ExecuteNextOperation()
        {
            // The chain ends when the queue empties or a scroll has happened. Remaining items wait
            // for the next idle tick.
            if (_operationQueue.Count == 0 || _state == RecyclerViewIdleServiceState.ScrolledRecently)
                return;

            var item = _operationQueue.Dequeue();

            // Cancelled items are dequeued and dropped without running, and the chain continues.
            if (!item.CancellationToken.IsCanceled)
            {
                using var _ = TestToolsPerformanceLog.Measure("RecyclerViewIdleService " + item.Label);
                item.Action();
            }

            // Only one action runs per dispatch, and the next is rescheduled afterwards. If an
            // action throws, this line is not reached and the chain stops until the next tick.
            ScheduleNextOperation();
        }

        private void StartTimer()
        {
            _timer.Change(IdleTimeoutMilliseconds, Timeout.Infinite);
        }

        private void StopTimer()
        {
            _timer.Change(Timeout.Infinite, Timeout.Infinite);
        }

        public void Dispose()
        {
            ThreadAssert.IsUI();

            _recyclerViewEvents.Event.RemoveListener(this);
            _cancellationToken.Cancel();
            StopTimer();
        }
    }
}
