/*
 * Holds while the server connection is authenticated but the CId connection is not ready. The CId
 * connection becoming ready leads to AllConnectionsReadyState, and server loss leads to
 * AllConnectionsDisconnectedState.
 */
using Core.Tools.Application.Instrumentation.Log;

namespace Mobile.Infrastructure.Server.Managers.StateMachine.States
{
    public class AuthenticatedToServerState : ConnectionStateBase
    {
        public AuthenticatedToServerState() : base(nameof(AuthenticatedToServerState))
        {
        }

        public override void Enter()
        {
            base.Enter();
            
            // Subscribing before checking IsReady means a NotReady raised between the two steps is
            // not missed.
            Context.ServerConnectionManager.NotReady += HandleServerConnectionManagerIsNotReady;
            
			// Covers a server connection that was already not ready on entry, which the
			// subscription alone would not report.
			if (!Context.ServerConnectionManager.IsReady)
			{
				HandleServerConnectionManagerIsNotReady();
			}
        }

        private void HandleServerConnectionManagerIsNotReady()
        {
            Transition.MoveToAllConnectionsDisconnectedState();
        }

        protected override void OnCIdConnectionReady()
        {
            base.OnCIdConnectionReady();
            
            Transition.MoveToAllConnectionsReadyState();
        }
        
        public override void Exit()
        {
            Context.ServerConnectionManager.NotReady -= HandleServerConnectionManagerIsNotReady;

            base.Exit();
        }
    }
}
