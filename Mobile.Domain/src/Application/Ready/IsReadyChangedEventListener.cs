/*
 * Adapts an Action into an IIsReadyChangedListener and passes the sender through. It uses
 * reference equality, so the same instance must be used for removal.
 */
using System;

namespace Mobile.Domain.Application.Ready
{
    public class IsReadyChangedEventListener : IIsReadyChangedListener
    {
        private readonly Action<IReadyStatusProvider> _action;

        public IsReadyChangedEventListener(Action<IReadyStatusProvider> action)
        {
            _action = action;
        }

        public void OnIsReadyChanged(IReadyStatusProvider sender)
        {
            _action.Invoke(sender);
        }
    }
}
