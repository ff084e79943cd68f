/*
 * Wraps an EventHandler so that callers subscribe a forwarding lambda that calls the handler
 * through the WeakDelegate built by WeakDelegateFactory, instead of holding the original delegate.
 */
#nullable disable
using System;
using Core.Tools.Weak;

namespace Core.Tools.Extensions
{
    public static class ActionExtensions
    {
        private class EventHandlerWeakDecorator
        {
            public readonly EventHandler Weak;

            public EventHandlerWeakDecorator(EventHandler normalDelegate)
            {
                WeakDelegate weakDelegate = WeakDelegateFactory.Create(normalDelegate);
                // The lambda captures only the weak delegate and forwards sender and args through
                // DynamicInvoke.
                Weak = (sender, args) => weakDelegate.DynamicInvoke(sender, args);
            }
        }

        public static EventHandler AsWeak(this EventHandler source)
        {
            return new EventHandlerWeakDecorator(source).Weak;
        }
    }
}
