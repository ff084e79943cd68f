/*
 * Reports dispatcher work by priority: when it is scheduled, when it starts along with its action,
 * and when it finishes.
 */
using System;
using Core.Tools.Threading;

namespace Mobile.ViewModels.Instrumentation.Threading
{
    public interface IThreadDispatcherEvents
    {
        event Action<DispatcherPriority> Scheduled;
        event Action<DispatcherPriority, Action> Started;
        event Action<DispatcherPriority> Finished;
    }
}
