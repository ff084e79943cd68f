namespace Mobile.Infrastructure.Server.Managers.CidStateMachine
{
    using Domain.Connection;

    /// <summary>
    /// Receives a failed auto account creation result and determines whether authorization needs to be restarted or a connection error needs to be created.
    /// </summary>
    public interface IAutoCreateAccountErrorHandleStrategyService
    {
        /// <summary>
        /// Only failed results are handled here; a successful result falls outside this contract.
        /// </summary>
        void Handle(AuthenticationActionResult result);
    }
}
