/*
 * Opens an SSL stream connected to the given endpoint.
 */
using Mobile.Connection.Connection.Sockets;

namespace Mobile.Connection.Connection.Factories
{
    public interface ISslConnectionFactory
    {
        ISslStream Connect(ConnectionEndPoint connectionEndPoint);
    }
}
