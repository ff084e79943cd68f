/*
 * Subscribes to status invalidation on entry and checks the current value at once, so a connection
 * that is already authenticated does not wait for another change.
 */
using Mobile.Domain.CId;
using Mobile.Domain.Connection;

namespace Mobile.Infrastructure.Server.Managers.CidStateMachine.States
{
    /// <summary>
    /// The initial and fallback state. It leaves once the identity connection reports Authenticated.
    /// </summary>
    public class CidDisconnectedState : CidConnectionStateBase
    {
        public CidDisconnectedState() : base("CidDisconnectedState")
        {
        }

        public override void Enter()
        {
            base.Enter();
            // The subscription comes before the immediate check: if the check moves away, Exit's
            // unsubscribe then removes this handler rather than running before it is added.
            CIdMainConnectionManager.Status.Invalidated += OnCIdConnectionStatusInvalidated;
            OnCIdConnectionStatusInvalidated();
        }

        public override void Exit()
        {
            CIdMainConnectionManager.Status.Invalidated -= OnCIdConnectionStatusInvalidated;
            base.Exit();
        }

        private void OnCIdConnectionStatusInvalidated()
        {
            if (CIdMainConnectionManager.Status.Value.State == CIdMainConnectionState.Authenticated)
            {
                Transition.MoveToCreateAccountIfNeededState();
            }
        }
    }
}
