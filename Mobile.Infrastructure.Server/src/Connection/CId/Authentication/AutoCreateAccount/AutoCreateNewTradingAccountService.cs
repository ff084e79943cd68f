/*
 * Creates a trading account for a user who has none by delegating to the default linked demo
 * account factory. Its ready status is wrapped from the demo account service and the parameters
 * provider passed to the base.
 */
using System.Threading;
using Mobile.Domain.Application.Ready;
using Mobile.Domain.CId.Authentication;
using Mobile.Domain.Connection;
using Mobile.Domain.Promises;
using Mobile.Infrastructure.Server.Connection.CId.Authentication.AccountCreation;
using Mobile.Infrastructure.Server.CreateAccount;

namespace Mobile.Infrastructure.Server.Connection.CId.Authentication.AutoCreateAccount
{
    /// <summary>
    /// A user without trading accounts gets the default linked demo account; ready once that can be created.
    /// </summary>
    public class AutoCreateNewTradingAccountService : ReadyStatusWrapper, IAutoCreateNewTradingAccountService
    {
        private readonly ICreateDefaultLinkedDemoAccountPromiseFactory _createDefaultLinkedDemoAccountPromiseFactory;

        /// <summary>
        /// The demo account service and parameters provider are only handed to the base, which
        /// derives readiness from them.
        /// </summary>
        public AutoCreateNewTradingAccountService(ICreateDefaultLinkedDemoAccountPromiseFactory createDefaultLinkedDemoAccountPromiseFactory,
            ICreateDemoTraderAccountService createDemoTraderAccountService, ICreateDefaultLinkedAccountParamsProvider paramsProvider)
            : base(createDemoTraderAccountService, paramsProvider)
        {
            _createDefaultLinkedDemoAccountPromiseFactory = createDefaultLinkedDemoAccountPromiseFactory;
        }

        public IPromise<AuthenticationActionResult> CreateAccount(CancellationToken cancellationToken)
        {
            // Cancellation and the result conversion are handled entirely by the factory.
            return _createDefaultLinkedDemoAccountPromiseFactory.Create(cancellationToken);
        }
    }
}
