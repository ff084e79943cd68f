/*
 * Adapts an Action into a listener. Equality is by reference, so the same adapter instance must be
 * kept to unsubscribe.
 */
using System;

namespace Mobile.Domain.Application.Events.Simple
{
    public class SimpleEventListener : ISimpleEventListener
    {
        private readonly Action _eventHandler;

        public SimpleEventListener(Action eventHandler)
        {
            _eventHandler = eventHandler;
        }

        public void OnEvent()
        {
            _eventHandler.Invoke();
        }
    }
}
