/*
 * Creates a socket for a given remote connection endpoint.
 */
using Mobile.Connection.Connection.Sockets;

namespace Mobile.Connection.Connection.Factories
{
    public interface ISocketFactory
    {
        ISocket CreateSocket(ConnectionEndPoint remoteEndPoint);
    }
}
