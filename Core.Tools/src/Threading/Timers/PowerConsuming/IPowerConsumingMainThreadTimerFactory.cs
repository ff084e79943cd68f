/*
 * Declares two ways to create a power-consuming main-thread timer: bare, or already wired to a
 * tick handler and an interval.
 */
using System;
using Core.Tools.Implementation.Threading.Timers;
using Core.Tools.Threading.Timers;

namespace Core.Tools.Threading.Timers.PowerConsuming
{
    public interface IPowerConsumingMainThreadTimerFactory
    {
        IPowerConsumingMainThreadTimer Create(
            ScheduleMode scheduleMode = ScheduleMode.WaitForHandlerCompletionGuarantiesMinIntervalBetweenTicks);
        /// <summary>
        /// The defaults create the timer stopped, at Normal priority, with the same schedule mode
        /// as the bare overload.
        /// </summary>
        IPowerConsumingMainThreadTimer Create(
            Action onTick, 
            TimeSpan interval, 
            bool started = false, 
            TimerPriority priority = TimerPriority.Normal,
            ScheduleMode scheduleMode = ScheduleMode.WaitForHandlerCompletionGuarantiesMinIntervalBetweenTicks);
    }
}
