/*
 * Declares a disposable source of a Tick event, with a method that raises it postponed at a given
 * TimerPriority.
 */
using System;
using Core.Tools.Threading;
using Core.Tools.Threading.Timers;

namespace Core.Tools.Implementation.Threading.Timers
{
    public interface ITimerSession : IDisposable
    {
        event Action Tick;
        void RaiseTickPostponed(TimerPriority priority);
    }
}
