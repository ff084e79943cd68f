/*
 * Declares creating threading timers from a callback and a delay, with an overload that adds a
 * period.
 */
using System;

namespace Core.Tools.Time
{
    public interface ITimerFactory
    {
        IThreadingTimer CreateThreadingTimer(Action callback, int delay);
        IThreadingTimer CreateThreadingTimer(Action callback, int delay, int period);
    }
}
