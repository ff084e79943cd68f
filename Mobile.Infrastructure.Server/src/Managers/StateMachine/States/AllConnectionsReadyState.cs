/*
 * Covers the case where both the CId connection and the server connection are ready, and losing
 * either one leads out of this state. Server loss goes to the disconnected-from-server fork. CId
 * loss goes to AuthenticatedToServerState or AllConnectionsDisconnectedState, depending on the
 * server connection's state.
 */
using Core.Tools.Application.Instrumentation.Log;
using Mobile.Domain.Connection;
using Mobile.Domain.Repositories.Account;

namespace Mobile.Infrastructure.Server.Managers.StateMachine.States
{
    public class AllConnectionsReadyState : AuthenticatedToCIdStateBase
    {
        public AllConnectionsReadyState(ILoginableLinkedAccountRepository loginableLinkedAccountRepository) : base(nameof(AllConnectionsReadyState), loginableLinkedAccountRepository)
        {
        }

        public override void Enter()
        {
            base.Enter();
            
            // Added on top of the CId Ready/NotReady handlers and the repository handlers attached
            // by the base classes.
            Context.ServerConnectionManager.NotReady += OnServerConnectionBecameNotReady;
        }

        private void OnServerConnectionBecameNotReady()
        {
            Transition.MoveToDisconnectedFromServerForkState();
        }
        
        public override void Exit()
        {
            Context.ServerConnectionManager.NotReady -= OnServerConnectionBecameNotReady;
            
            base.Exit();
        }

        protected override void OnCIdConnectionNotReady()
        {
            // Example: the CId connection drops while the server is still Authenticated, so the
            // machine keeps the server session in AuthenticatedToServerState; any other server
            // state drops everything.
            if (Context.ServerConnectionManager.State == ServerConnectionState.Authenticated)
            {
                Transition.MoveToAuthenticatedToServerState();
            }
            else
            {
                Transition.MoveToAllConnectionsDisconnectedState();
            }
        }
    }
}
