/*
 * Merges several change sources into one. Every source's Changed event is routed to a single
 * handler that runs an optional callback and then raises the merged event. A factory builds the
 * merger with or without a callback.
 */
using System;
using Core.Tools.Extensions;

namespace Mobile.ViewModels.Instrumentation.ChangesTracking
{
    /// <summary>
    /// Raises Changed, and calls the given action, whenever any of the sources changes.
    /// </summary>
    public class WhenAnyChangedEventSource : IWhenAnyChangedEventSource
    {
        private readonly Action _onAnyChanged;
        private readonly IChangedEventSource[] _changedEventSources;

        public WhenAnyChangedEventSource(Action onAnyChanged, IChangedEventSource[] changedEventSources)
        {
            _onAnyChanged = onAnyChanged;
            _changedEventSources = changedEventSources;
            foreach (var source in _changedEventSources)
            {
                // The sources are hooked in the constructor, so listening starts immediately. The
                // array is kept so Dispose can unhook exactly the same sources.
                source.Changed += OnSourceChanged;
            }
        }

        public event Action Changed;

        private void OnSourceChanged()
        {
            // The callback runs before Changed subscribers are notified, so they see whatever
            // state the callback updates.
            _onAnyChanged?.Invoke();
            Changed.Raise();
        }

        public void Dispose()
        {
            foreach (var source in _changedEventSources)
            {
                source.Changed -= OnSourceChanged;
            }
        }
    }

    public class WhenAnyChangedEventSourceFactory : IWhenAnyChangedEventSourceFactory
    {
        public IWhenAnyChangedEventSource Create(Action onAnyChanged, params IChangedEventSource[] changedEventSources)
        {
            return new WhenAnyChangedEventSource(onAnyChanged, changedEventSources);
        }

        public IWhenAnyChangedEventSource Create(params IChangedEventSource[] changedEventSources)
        {
            // Without a callback, only Changed is raised.
            return new WhenAnyChangedEventSource(null, changedEventSources);
        }
    }
}
