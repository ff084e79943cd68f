/*
 * Lists the moves between connection states. The login-related moves also carry the trader account
 * and a writable promise of AuthenticationActionResult, so the target state receives the promise
 * for that login attempt. MovedToState gives subscribers the state that was moved to. Moves
 * without parameters carry no data into the next state, so anything they need must come from the
 * context.
 */
using System;
using Mobile.Domain.CId.Account;
using Mobile.Domain.Connection;
using Mobile.Domain.Promises;
using Mobile.Infrastructure.Server.Managers.StateMachine.States;

namespace Mobile.Infrastructure.Server.Managers.StateMachine
{
    public interface IConnectionStateTransition
    {
        event Action<IConnectionState> MovedToState;

        void MoveToAutoSelectTradingAccountOfPellaroState();
        void MoveToAllConnectionsDisconnectedState();
        void MoveToAllConnectionsReadyState();
        void MoveToAuthenticatingToServerState(ICIdTraderAccount cIdTraderAccount, Promise<AuthenticationActionResult> authenticationActionResultPromise);
        void MoveToReceivingPellaroAuthenticationTokenState(ICIdTraderAccount cIdTraderAccount, Promise<AuthenticationActionResult> authenticationActionResultPromise);
        void MoveToAuthenticatedToServerState();
        void MoveToWaitForCloudAccountsState();
        void MoveToDisconnectedFromServerForkState();
        void MoveToAuthenticatedToServerForkState();
        void MoveToApplyOriginalBrokerGuiSettingsState();
        void MoveToApplyTraderAccountBrokerGuiSettingsState(ICIdTraderAccount traderAccount);
        void MoveToAutoAuthenticateToServerForkState(ICIdTraderAccount cIdTraderAccount, Promise<AuthenticationActionResult> authenticationActionResultPromise);
        void MoveToAutoCreateTradingAccountState();
        void MoveToAutoSelectTradingAccountState();
        void MoveToCheckTradingAccountState();
    }
}
