using System;
using Core.Tools.Threading.Timers;

namespace Mobile.Domain.Timers
{
    public interface IEventWithThrottlingFactory
    {
        /// <param name="captureOutlyingExceptions">When true, an exception of a Raised handler is
        /// caught so the event keeps working.</param>
        IEventWithThrottling Create(TimeSpan throttlingInterval, bool captureOutlyingExceptions, TimerPriority timerPriority = TimerPriority.Normal);
    }
}
