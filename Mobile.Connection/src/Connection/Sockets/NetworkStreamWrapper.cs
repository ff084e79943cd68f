/*
 * Exposes a NetworkStream through INetworkStream, returning the same stream instance from every
 * GetStream call and disposing it when the wrapper is disposed.
 */
using System.IO;
using System.Net.Sockets;

namespace Mobile.Connection.Connection.Sockets
{
    public sealed class NetworkStreamWrapper : INetworkStream
    {
        private readonly NetworkStream _networkStream;

        public NetworkStreamWrapper(NetworkStream networkStream)
        {
            _networkStream = networkStream;
        }

        public Stream GetStream()
        {
            return _networkStream;
        }

        public void Dispose()
        {
            _networkStream.Dispose();
        }
    }
}
