/*
 * An event source for received socket bytes that can raise its event on the main thread.
 */
using System;

namespace Mobile.Connection.Connection.Services
{
    public interface ISocketBytesReceivedEventSource
    {
        event Action BytesReceived;

        void RaiseInMainThread();
    }
}
