using System;
using Core.Tools.Implementation.Threading.Timers;

namespace Core.Tools.Threading.Timers
{
    public interface IDispatcherTimer : IDisposable
    {
        // Replacement for OS-specific DispatcherPriority that should not be used in Core.Tools 
        TimerPriority Priority { get; set; }

        /// <summary>
        /// A new Interval applies from the next tick.
        /// </summary>
        TimeSpan Interval { get; set; }
        bool IsStarted { get; }
        bool IsDisposed { get; }

        /// <summary>
        /// The mode decides whether slow handlers delay the next tick.
        /// </summary>
        ScheduleMode ScheduleMode { get; set; }

        void Start();
        void Stop();
        
        event Action Tick;
        /// <summary>
        /// Passes the DispatcherTimer that was disposed.
        /// </summary>
        event Action<DispatcherTimer> Disposed;
    }
}
