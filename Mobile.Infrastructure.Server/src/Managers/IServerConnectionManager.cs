/*
 * Declares the server connection contract, which merges status, current trader account and
 * communication interfaces and adds authentication, disconnect and restart operations with events
 * for failed or timed-out authentication.
 */
namespace Mobile.Infrastructure.Server.Managers
{
    using Domain.Application.Ready;
    using Domain.CId.Account;
    using Domain.Connection;
    using Domain.User;
    using System;

    /// <summary>
    /// Combines connection status and the current trader account with control over disconnecting
    /// and restarting.
    /// </summary>
    public interface IServerConnectionManager : IServerConnectionStatusProvider, ICurrentTraderAccountProvider, IServerCommunicator
    {
        ServerConnectionState State { get; }

        /// <summary>
        /// The new modifier hides an inherited member of the same name, so an implementation may
        /// need to supply both.
        /// </summary>
        new ICIdTraderAccount CurrentTraderAccount { get; }

        new event Action CurrentTraderAccountChanged;

        event Action AuthenticationTimeoutNeedReconnection;

        event Action<ConnectionFailedResult> AuthenticateFailed;

        void Authenticate(ICIdTraderAccount cIdTraderAccount);

        void Disconnect(DisconnectReason disconnectReason);

        void Restart();
    }
}
