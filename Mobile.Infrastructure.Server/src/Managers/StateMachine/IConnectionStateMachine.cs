/*
 * Top-level login control: it checks and performs login with a CId trader account, signals when
 * login availability changes, and disconnects.
 */
using System;
using Mobile.Domain.CId.Account;
using Mobile.Domain.Connection;
using Mobile.Domain.Promises;

namespace Mobile.Infrastructure.Server.Managers.StateMachine
{
    public interface IConnectionStateMachine : IDisposable
    {
        bool CanLoginToServer(ICIdTraderAccount cIdTraderAccount);
        IPromise<AuthenticationActionResult> Login(ICIdTraderAccount cIdTraderAccount);
        event Action CanLoginToServerChanged;
        void DisconnectFromServer(DisconnectReason reason);
    }
}
