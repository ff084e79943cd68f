/*
 * Transient state that AllConnectionsReadyState moves to when the server connection becomes not
 * ready. On Enter it goes to WaitForCloudAccountsState if the CId connection is still ready, and
 * otherwise to AllConnectionsDisconnectedState.
 */
using Core.Tools.Application.Instrumentation.Log;

namespace Mobile.Infrastructure.Server.Managers.StateMachine.States.Forks
{
    public class DisconnectedFromServerForkConnectionState : ConnectionStateBase
    {
        public DisconnectedFromServerForkConnectionState() : base(nameof(DisconnectedFromServerForkConnectionState))
        {
        }

        public override void Enter()
        {
            base.Enter();

            if (Context.CIdMainConnectionManager.IsReady)
            {
                Transition.MoveToWaitForCloudAccountsState();
            }
            else
            {
                Transition.MoveToAllConnectionsDisconnectedState();
            }
        }
    }
}
