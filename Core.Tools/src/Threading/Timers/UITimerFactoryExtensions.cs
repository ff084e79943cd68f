/*
 * Creates a UI-thread timer from the factory and sets its interval, tick handler and priority in
 * one call, starting it only when started is true.
 */
using System;

namespace Core.Tools.Threading.Timers
{
    public static class UITimerFactoryExtensions
    {
        public static IUIThreadTimer CreateUIThreadTimer
            (
                this IUIThreadTimerFactory timerFactory,
                Action onTick,
                TimeSpan interval,
                bool started = false,
                TimerPriority priority = TimerPriority.Normal
            )
        {
            var timer = timerFactory.Create();
            timer.Interval = interval;
            // The handler and priority are set before the optional Start, so the timer is fully
            // configured before it can tick.
            timer.Tick += onTick;
            timer.Priority = priority;

            if (started)
            {
                timer.Start();
            }

            return timer;
        }
    }
}
