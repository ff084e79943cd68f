/*
 * Re-subscribes a listener by removing it first, so the uniqueness-checked add that follows cannot
 * throw for an existing subscription.
 */
using Core.Tools.Threading;

namespace Mobile.Domain.Application.Events
{
    public static class EventExtensions
    {
        public static void RemoveAndAddListener<T>(this IEvent<T> @event, T subscriber)
        {
            @event.RemoveListener(subscriber);
            @event.AddListener(subscriber);
        }
    }
}
