/*
 * A disposable socket that connects by host and port, can turn off IPv6-only mode, and converts to
 * a network stream with read and write timeouts.
 */
using System;

namespace Mobile.Connection.Connection.Sockets
{
    public interface ISocket : IDisposable
    {
        INetworkStream ToNetworkStream(int readTimeout, int writeTimeout);

        void Connect(string hostNameOrIpAddress, int port);

        void DisableIpv6Only();
    }
}
