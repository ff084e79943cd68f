/*
 * A change event source that must be disposed.
 */
using System;

namespace Mobile.ViewModels.Instrumentation.ChangesTracking
{
    public interface IWhenAnyChangedEventSource : IChangedEventSource, IDisposable
    {
    }
}
