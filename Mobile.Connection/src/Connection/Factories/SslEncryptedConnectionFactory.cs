/*
 * Builds a client SSL stream to an end point, using the injected socket factory and the build's
 * authenticate timeout, and completes the client handshake before returning it. A failed handshake
 * disposes the stream and rethrows, so callers get either an authenticated stream or an exception.
 */
using System;
using Core.Container.Attributes;
using Mobile.Domain.Application.Configuration;
using Mobile.Connection.Connection.Sockets;

namespace Mobile.Connection.Connection.Factories
{
    [Export(typeof(ISslConnectionFactory), InstanceKind.Transient)]
    public sealed class SslEncryptedConnectionFactory : ISslConnectionFactory
    {
        private const int HeartbeatFromServerReceivingPeriod = 30 * 1000;
        private const int TimeoutReadDiffToAllowHeartbeatReceiving = 2 * 1000;

        /// <summary>
        /// 30 * 1000 + 2 * 1000 = 32000. The extra 2000 over the server heartbeat period keeps a
        /// read that is waiting for a heartbeat from timing out just before the heartbeat arrives.
        /// </summary>
        private const int DefaultReadTimeout = HeartbeatFromServerReceivingPeriod + TimeoutReadDiffToAllowHeartbeatReceiving;
        private const int DefaultWriteTimeout = 20 * 1000;

        private readonly IBuildConfiguration _buildConfiguration;
        private readonly ISocketFactory _socketFactory;

        public SslEncryptedConnectionFactory(IBuildConfiguration buildConfiguration, ISocketFactory socketFactory)
        {
            _buildConfiguration = buildConfiguration;
            _socketFactory = socketFactory;
        }

        public ISslStream Connect(ConnectionEndPoint connectionEndPoint)
        {
            var sslStream = new MobileSslStream(connectionEndPoint, _socketFactory, _buildConfiguration.SslStreamAuthenticateTimeoutInSeconds, DefaultReadTimeout, DefaultWriteTimeout);

            try
            {
                sslStream.AuthenticateAsClient();
            }
            catch (Exception)
            {
                sslStream.Dispose();
                throw;
            }

            return sslStream;
        }
    }
}
