/*
 * Timer contract for main-thread ticks: set the Interval, Start and Stop it, check IsStarted,
 * subscribe to Tick, and Dispose it when done.
 */
using Core.Tools.Extensions;
using Core.Tools.Implementation.Threading.Timers;
using Core.Tools.Threading.Timers;
using Core.Tools.Threading.Timers.PowerConsuming;
using Mobile.Domain.Time;
using System;

namespace Mobile.Domain.Timers
{
    public interface IActiveStateMainThreadTimer
    {
        event Action Tick;
        void Start();
        void Stop();
        void Dispose();
        TimeSpan Interval { get; set; }
        bool IsStarted { get; }
    }
}
