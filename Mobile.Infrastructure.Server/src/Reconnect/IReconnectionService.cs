namespace Mobile.Infrastructure.Server.Reconnect
{
    using System;
    using Domain.Connection;

    /// <summary>
    /// Provides methods for re-connect via all types of connections.
    /// </summary>
    public interface IReconnectionService
    {
        /// <summary>
        /// Reconnect via all types of connections.
        /// </summary>
        void Reconnect(DisconnectReason disconnectReason);

        /// <summary>
        /// Disconnect if we connected to the endpoint from the Trusted Proxy List to allow connection to other proxies.
        /// </summary>
        void DisconnectIfNeeded(DisconnectReason disconnectReason);

        /// <summary>
        /// Raised on reconnection; subscribe before calling Reconnect so the event is not missed.
        /// </summary>
        event Action Reconnected;
    }
}
