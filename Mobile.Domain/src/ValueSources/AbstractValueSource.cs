using System;
using Core.Tools.Threading;
using Mobile.Domain.Application.Events;

namespace Mobile.Domain.ValueSources
{
    /// <summary>
    /// Base of value sources: holds the thread the value belongs to and raises Invalidated, both as an
    /// event and to the listeners of InvalidatedEvent.
    /// </summary>
    public abstract class AbstractValueSource<T> : IValueSource<T>
    {
        private readonly Event<IInvalidatedEventListener> _invalidatedEvent;

        protected AbstractValueSource(ThreadKind threadKind)
        {
            ThreadKind = threadKind;
            _invalidatedEvent = new Event<IInvalidatedEventListener>(threadKind);
        }

        protected ThreadKind ThreadKind { get; }

        public abstract T Value { get; }

        public event Action Invalidated;

        public IEvent<IInvalidatedEventListener> InvalidatedEvent => _invalidatedEvent;

        protected virtual void Invalidate()
        {
            Invalidated?.Invoke();
            _invalidatedEvent.ForEachListener(listener => listener.OnInvalidated());
        }

        protected void RaiseInvalidatedInMainThread()
        {
            Invalidate();
        }
    }
}
