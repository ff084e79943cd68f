/*
 * Wraps a fixed value in the value source interfaces, with events that accept handlers but never
 * fire.
 */
using System;
using Mobile.Domain.Application.Events;

namespace Mobile.Domain.ValueSources
{
    /// <summary>
    /// A value source whose value never changes, so it is never invalidated.
    /// </summary>
    public class ConstantValueSource<T> : IValueSourcePerDependency<T>, IEagerValueSource<T>
    {
        private readonly Event<IInvalidatedEventListener> _invalidatedEvent = new Event<IInvalidatedEventListener>();

        public ConstantValueSource(T value)
        {
            Value = value;
        }

        public T Value { get; }

        /// <summary>
        /// Handlers are dropped on add, so subscribers are never called and this source keeps no
        /// reference to them.
        /// </summary>
        public event Action Invalidated
        {
            add { }
            remove { }
        }

        public IEvent<IInvalidatedEventListener> InvalidatedEvent => _invalidatedEvent;

        public void Dispose()
        {
        }
    }
}
