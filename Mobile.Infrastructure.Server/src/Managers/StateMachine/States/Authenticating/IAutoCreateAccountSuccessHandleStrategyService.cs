/*
 * Handles successful automatic account creation, given the transition, the resulting trader
 * account and the login promise.
 */
using Mobile.Domain.CId.Account;
using Mobile.Domain.Connection;
using Mobile.Domain.Promises;

namespace Mobile.Infrastructure.Server.Managers.StateMachine.States.Authenticating
{
    public interface IAutoCreateAccountSuccessHandleStrategyService
    {
        void Handle(IConnectionStateTransition transition, ICIdTraderAccount resultCIdTraderAccount, Promise<AuthenticationActionResult> promise);
   }
}
