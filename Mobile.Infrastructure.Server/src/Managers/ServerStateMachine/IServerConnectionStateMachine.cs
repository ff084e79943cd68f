namespace Mobile.Infrastructure.Server.Managers.ServerStateMachine
{
    using Domain.Connection;
    using System;

    public interface IServerConnectionStateMachine : IDisposable
    {
        ServerConnectionState ConnectionState { get; }

        /// <summary>
        /// The event occurs when the server connection manager was disconnected.
        /// </summary>
        event Action<DisconnectReason> Disconnected;

        event Action Authenticated;

        /// <summary>
        /// Raised when authentication times out and a reconnect is needed, separately from
        /// Disconnected.
        /// </summary>
        event Action AuthenticationTimeoutNeedReconnection;

        void Restart();
    }
}
