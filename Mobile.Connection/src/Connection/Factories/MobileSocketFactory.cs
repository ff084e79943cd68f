/*
 * Opens a TCP connection to an end point through an IPv6 stream socket, using the build's connect
 * timeout in seconds. The socket is returned only once it is connected. If either step throws, the
 * socket is disposed and the exception rethrown.
 */
using System;
using System.Net.Sockets;
using Core.Container.Attributes;
using Mobile.Domain.Application.Configuration;
using Mobile.Connection.Connection.Sockets;
using Mobile.Connection.Extensions;

namespace Mobile.Connection.Connection.Factories
{
    [Export(typeof(ISocketFactory), InstanceKind.Transient)]
    public sealed class MobileSocketFactory : ISocketFactory
    {
        private readonly int _connectTimeoutInSeconds;

        public MobileSocketFactory(IBuildConfiguration buildConfiguration)
        {
            _connectTimeoutInSeconds = buildConfiguration.SocketConnectTimeoutInSeconds;
        }

        public ISocket CreateSocket(ConnectionEndPoint remoteEndPoint)
        {
            var socket = new MobileSocketWrapper(AddressFamily.InterNetworkV6, SocketType.Stream, ProtocolType.Tcp,
                _connectTimeoutInSeconds);
            try
            {
                // Set before Connect, because a socket's IPv6-only option cannot be changed once
                // the socket is connected.
                socket.DisableIpv6Only();
                socket.Connect(remoteEndPoint.GetHostOrIp(), remoteEndPoint.Port);

                return socket;
            }
            catch (Exception)
            {
                socket.Dispose();
                throw;
            }
        }
    }
}
