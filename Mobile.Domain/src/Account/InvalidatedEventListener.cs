/*
 * Adapts a plain delegate to the invalidation listener interface. Each OnInvalidated call runs the
 * stored action once, synchronously.
 */
using System;
using Mobile.Domain.ValueSources;

namespace Mobile.Domain.Account
{
    public class InvalidatedEventListener : IInvalidatedEventListener
    {
        private readonly Action _action;

        public InvalidatedEventListener(Action action)
        {
            _action = action;
        }

        public void OnInvalidated()
        {
            _action.Invoke();
        }
    }
}
