/*
 * Maps TimerPriority to DispatcherPriority: Normal becomes Middle, High and Low keep their names,
 * and any other value throws ArgumentOutOfRangeException, so a new TimerPriority member needs its
 * own case here.
 */
using System;

namespace Core.Tools.Threading.Timers
{
    public static class TimerPriorityExtensions
    {
        public static DispatcherPriority ToDispatcherPriority(this TimerPriority priority)
        {
            switch (priority)
            {
                case TimerPriority.Normal:
                    return DispatcherPriority.Middle;
                case TimerPriority.High:
                    return DispatcherPriority.High;
                case TimerPriority.Low:
                    return DispatcherPriority.Low;
                default:
                    throw new ArgumentOutOfRangeException(nameof(priority), priority, null);
            }
        }
    }
}
