/*
 * High, middle and low queue counts as integers; disposable.
 */
using System;

namespace Mobile.Droid.ViewModels.TestTools.Performance.QueueSize
{
    public interface IQueueSizeMonitor : IDisposable
    {
        int HighCount { get; }
        int MiddleCount { get; }
        int LowCount { get; }
    }
}
