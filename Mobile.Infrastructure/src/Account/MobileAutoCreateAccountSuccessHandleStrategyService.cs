/*
 * Handles a successful automatic account creation by moving the connection state transition on to
 * its token-receiving authenticating state. It passes along the created trader account and the
 * pending authentication promise, and is exported as a single instance.
 */
using Mobile.Domain.CId.Account;
using Mobile.Domain.Connection;
using Mobile.Domain.Promises;
using Mobile.Infrastructure.Server.Managers.StateMachine;
using Mobile.Infrastructure.Server.Managers.StateMachine.States.Authenticating;
using Core.Container.Attributes;

namespace Mobile.Infrastructure.Account
{
    [Export(InstanceKind.Single, typeof(IAutoCreateAccountSuccessHandleStrategyService))]
    public class MobileAutoCreateAccountSuccessHandleStrategyService : IAutoCreateAccountSuccessHandleStrategyService
    {
        public void Handle(IConnectionStateTransition transition, ICIdTraderAccount resultCIdTraderAccount, Promise<AuthenticationActionResult> promise)
            => transition.MoveToReceivingPellaroAuthenticationTokenState(resultCIdTraderAccount, promise);
    }
}
