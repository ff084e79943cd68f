/*
 * Transient state that, as soon as it is entered, moves to AllConnectionsReadyState if the CId
 * connection is ready and otherwise to AuthenticatedToServerState; it follows the trader-account
 * broker's GUI settings being applied.
 */
using Core.Tools.Application.Instrumentation.Log;

namespace Mobile.Infrastructure.Server.Managers.StateMachine.States.Forks
{
    public class AuthenticatedToServerForkConnectionState : ConnectionStateBase
    {
        public AuthenticatedToServerForkConnectionState() : base(nameof(AuthenticatedToServerForkConnectionState))
        {
        }

        public override void Enter()
        {
            base.Enter();

            if (Context.CIdMainConnectionManager.IsReady)
            {
                Transition.MoveToAllConnectionsReadyState();
            }
            else
            {
                Transition.MoveToAuthenticatedToServerState();
            }
        }
    }
}
