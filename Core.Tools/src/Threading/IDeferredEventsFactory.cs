using System;
using Core.Tools.Threading.Timers;

namespace Core.Tools.Threading
{
    public interface IDeferredEventsFactory
    {
        /// <summary>
        /// Waits at least minDelay before raising; maxScheduledTickCount limits how many ticks can
        /// be pending.
        /// </summary>
        IDeferredEvent Create(TimeSpan minDelay, int maxScheduledTickCount);
        /// <summary>
        /// Uses a single delay rather than a minimum delay with a tick limit.
        /// </summary>
        IDeferredEvent Create(TimeSpan delay);

        IDeferredEvent Create(TimeSpan minDelay, int maxScheduledTickCount,
            TimerPriority timerPriority);

        /// <summary>
        /// Raises on the given kind of thread: Main on the main thread, NotImportant (Background)
        /// on a thread-pool thread.
        /// </summary>
        IDeferredEvent Create(TimeSpan delay, ThreadKind threadKind);
    }
}
