/*
 * Handles a failed result of automatic account creation.
 */
using Mobile.Domain.Connection;

namespace Mobile.Infrastructure.Server.Managers.StateMachine.States.Authenticating
{
    public interface IAutoCreateAccountErrorHandleStrategyService
    {
        void Handle(AuthenticationActionResult result);
   }
}
