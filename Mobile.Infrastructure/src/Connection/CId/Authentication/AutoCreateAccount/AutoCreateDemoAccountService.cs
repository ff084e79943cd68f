/*
 * Creates a default linked demo account and then logs in to it, exposing both steps as one
 * promise. CreateAndLogIn makes a root promise bound to the caller's cancellation token. It chains
 * creation into login, forwards a failure from either step to that root, and completes the root
 * with the login result.
 */
using Core.Container.Attributes;
using Core.Tools.Cancellation;
using Mobile.Domain.Connection;
using Mobile.Infrastructure.Server.Connection.CId.Authentication.AccountCreation;
using Mobile.Domain.Promises;

namespace Mobile.Infrastructure.Connection.CId.Authentication.AutoCreateAccount
{
    [Export(typeof(IAutoCreateDemoAccountService), InstanceKind.Dependent)]
    public class AutoCreateDemoAccountService : IAutoCreateDemoAccountService
    {
        private readonly IConnectionManager _connectionManager;
        private readonly ICreateDefaultLinkedDemoAccountPromiseFactory _createDemoAccountActionFactory;

        public AutoCreateDemoAccountService(
            ICreateDefaultLinkedDemoAccountPromiseFactory createDemoAccountActionFactory,
            IConnectionManager connectionManager)
        {
            _createDemoAccountActionFactory = createDemoAccountActionFactory;
            _connectionManager = connectionManager;
        }

        public IPromise<AuthenticationActionResult> CreateAndLogIn(IPublicCancellationToken publicCancellationToken)
        {
            Promise<AuthenticationActionResult> rootActionPromise = new Promise<AuthenticationActionResult>(publicCancellationToken);

            // The first OnFailureComplete forwards creation failures. OnSuccessContinueWith passes
            // the creation result to LoginToCreatedAccount, and the second OnFailureComplete
            // forwards login failures. OnSuccess completes the root with the login's result.
            _createDemoAccountActionFactory
                .Create(publicCancellationToken.SystemThreadingToken)
                .OnFailureComplete(rootActionPromise)
                .OnSuccessContinueWith(LoginToCreatedAccount)
                .OnFailureComplete(rootActionPromise)
                .OnSuccess(rootActionPromise.RaiseCompleted);

            // The promise is returned before the chain finishes, so callers learn the outcome only
            // through it.
            return rootActionPromise;
        }

        private IPromise<AuthenticationActionResult> LoginToCreatedAccount(AuthenticationActionResult result)
        {
            // Logs in with the TraderAccount carried by the creation result.
            return _connectionManager.LoginToServerWithCreatedAccount(result.TraderAccount);
        }
    }
}
