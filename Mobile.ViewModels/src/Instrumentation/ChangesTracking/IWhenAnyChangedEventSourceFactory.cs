/*
 * Merges several Changed sources into one; one overload also takes a callback to run whenever any
 * of them changes.
 */
using System;

namespace Mobile.ViewModels.Instrumentation.ChangesTracking
{
    public interface IWhenAnyChangedEventSourceFactory
    {
        IWhenAnyChangedEventSource Create(Action onAnyChanged, params IChangedEventSource[] changedEventSources);
        IWhenAnyChangedEventSource Create(params IChangedEventSource[] changedEventSources);
    }
}
