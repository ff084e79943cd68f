/*
 * Waits, once everything has disconnected, for the main CId connection status to become
 * Authenticated, and then moves to CheckTradingCredentialsState through
 * MoveToCheckTradingAccountState.
 */
using Core.Tools.Application.Instrumentation.Log;
using Mobile.Domain.CId;
using Mobile.Domain.Connection;

namespace Mobile.Infrastructure.Server.Managers.StateMachine.States
{
    public class AllConnectionsDisconnectedState : ConnectionStateBase
    {
        public AllConnectionsDisconnectedState() : base(nameof(AllConnectionsDisconnectedState))
        {
        }

        public override void Enter()
        {
            base.Enter();
            
            // Only status changes after Enter are seen; the current status is not checked here.
            Context.CIdMainConnectionManager.Status.Invalidated += OnCIdConnectionStatusInvalidated;
        }

        public override void Exit()
        {
            Context.CIdMainConnectionManager.Status.Invalidated -= OnCIdConnectionStatusInvalidated;
            
            base.Exit();
        }
        
        private void OnCIdConnectionStatusInvalidated()
        {
            // Every other status value is ignored, so the machine stays here until an invalidation
            // reports Authenticated.
            if (Context.CIdMainConnectionManager.Status.Value.State == CIdMainConnectionState.Authenticated)
            {
                OnCIdConnectionAuthenticated();
            }
        }

        private void OnCIdConnectionAuthenticated()
        {
            Transition.MoveToCheckTradingAccountState();
        }
    }
}
