using System;
using Core.Tools.Implementation.Threading.Timers;

namespace Mobile.Domain.Timers
{
    public static class ActiveStateMainThreadTimerFactoryExtensions
    {
        /// <summary>A timer that calls <paramref name="onTick"/> every interval, started at once unless told otherwise.</summary>
        public static IActiveStateMainThreadTimer CreateActiveStateMainThreadTimer(this IActiveStateMainThreadTimerFactory factory,
            Action onTick, TimeSpan interval, bool start = true, ScheduleMode scheduleMode = ScheduleMode.NormalPriority)
        {
            var timer = factory.Create(scheduleMode);
            timer.Interval = interval;
            timer.Tick += onTick;
            if (start)
                timer.Start();
            return timer;
        }
    }
}
