/*
 * One state of the connection state machine. It is given its context and transition through
 * Initialize, and Enter and Exit mark when it becomes current and stops being current. Its login
 * check, login, change event and disconnect match IConnectionStateMachine's members, so those
 * calls can be handled by a state.
 */
using System;
using Mobile.Domain.CId.Account;
using Mobile.Domain.Connection;
using Mobile.Domain.Promises;

namespace Mobile.Infrastructure.Server.Managers.StateMachine.States
{
    public interface IConnectionState
    {
        string Name { get; }
        IConnectionStateContext Context { get; }
        IConnectionStateTransition Transition { get; }

        void Initialize(IConnectionStateContext context, IConnectionStateTransition transition);
        void Enter();
        void Exit();

        bool CanLoginToServer(ICIdTraderAccount cIdTraderAccount);
        IPromise<AuthenticationActionResult> LoginToServer(ICIdTraderAccount cIdTraderAccount);
        event Action CanLoginToServerChanged;
        void DisconnectFromServer(DisconnectReason reason);
    }
}
