/*
 * Builds throttled events, each with a new UI-thread timer from the injected factory, so no two
 * events share a timer. When the caller gives no priority, it defaults to Normal.
 */
using System;
using Core.Tools.Threading.Timers;

namespace Mobile.Domain.Timers
{
    public class EventWithThrottlingFactory : IEventWithThrottlingFactory
    {
        private readonly IUIThreadTimerFactory _timerFactory;

        public EventWithThrottlingFactory(IUIThreadTimerFactory timerFactory)
        {
            _timerFactory = timerFactory;
        }

        public IEventWithThrottling Create(TimeSpan throttlingInterval, bool captureOutlyingExceptions, TimerPriority timerPriority = TimerPriority.Normal)
        {
            // The returned event owns this timer and disposes it in its own Dispose.
            return new EventWithThrottling(_timerFactory.Create(), throttlingInterval, captureOutlyingExceptions, timerPriority);
        }
    }
}
