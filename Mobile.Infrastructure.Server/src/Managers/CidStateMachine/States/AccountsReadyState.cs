/*
 * A settled state with nothing to do while current; the base's not-ready hook is its only exit,
 * back to the disconnected state.
 */
using Mobile.Domain.Application.Ready;

namespace Mobile.Infrastructure.Server.Managers.CidStateMachine.States
{
    public class AccountsReadyState : CidConnectionStateBase
    {
        public AccountsReadyState() : base("AccountsReadyState")
        {
        }

        protected override void OnCIdConnectionNotReady()
        {
            base.OnCIdConnectionNotReady();
            Transition.MoveToCidDisconnectedState();
        }
    }
}
