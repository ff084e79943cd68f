/*
 * Exposes one event whose handlers receive a message of type T.
 */
using System;

namespace Mobile.Connection.Handlers.Inbound
{
    public interface IMessageSubscription<T>
    {
        event Action<T> Received;
    }
}
