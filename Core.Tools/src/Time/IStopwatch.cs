/*
 * Declares a stopwatch with an elapsed time, a started flag, and Start, Restart and Stop.
 */
using System;

namespace Core.Tools.Time
{
    public interface IStopwatch
    {
        TimeSpan Elapsed { get; }
        bool IsStarted { get; }
        
        void Start();
        void Restart();
        void Stop();
    }
}
