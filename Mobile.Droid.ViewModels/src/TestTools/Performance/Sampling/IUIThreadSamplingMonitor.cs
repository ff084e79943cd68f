/*
 * Loading value and maximum waiting time in milliseconds from UI-thread sampling; disposable.
 */
using System;

namespace Mobile.Droid.ViewModels.TestTools.Performance.Sampling
{
    public interface IUIThreadSamplingMonitor : IDisposable
    {
        int Loading { get; }
        int MaxWaitingTimeInMilliseconds { get; }
    }
}
