/*
 * Adapts an Action<T> into a listener. Equality is by reference, so the same adapter instance must
 * be kept to remove the subscription later.
 */
using System;

namespace Mobile.Domain.Application.Events.Simple
{
    public class SimpleEventListener<T> : ISimpleEventListener<T>
    {
        private readonly Action<T> _eventHandler;

        public SimpleEventListener(Action<T> eventHandler)
        {
            _eventHandler = eventHandler;
        }

        public void OnEvent(T value)
        {
            _eventHandler.Invoke(value);
        }
    }
}
