/*
 * Moves the server connection state machine between its states and exposes MovedToState with a
 * state argument; only the move to the disconnected state carries a reason.
 */
namespace Mobile.Infrastructure.Server.Managers.ServerStateMachine
{
    using Domain.Connection;
    using System;

    /// <summary>
    /// The state transition for movement to other state.
    /// </summary>
    public interface IServerConnectionStateTransition
    {
        event Action<IServerConnectionState> MovedToState;

        void MoveToDisconnectedState(DisconnectReason disconnectReason);

        void MoveToAuthenticatedState();

        /// <summary>
        /// Authentication has two variants: with the desired account here, and with any account
        /// below.
        /// </summary>
        void MoveToAuthenticatingToServerWithDesiredAccountState();

        void MoveToAuthenticatingToServerWithAnyAccountState();

        void MoveToShowAnotherAccountDialogState();
    }
}
