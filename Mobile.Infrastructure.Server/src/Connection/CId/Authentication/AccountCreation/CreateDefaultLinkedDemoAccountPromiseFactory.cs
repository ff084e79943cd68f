/*
 * Builds demo account creation parameters from the current broker configuration and the demo
 * defaults, starts creation through the demo account service, and converts the outcome into an
 * authentication result.
 */
using System.Threading;
using Mobile.Domain.Account;
using Mobile.Domain.Account.Params;
using Mobile.Domain.Connection;
using Mobile.Domain.Parameters;
using Mobile.Domain.Promises;
using Mobile.Infrastructure.Server.CreateAccount;

namespace Mobile.Infrastructure.Server.Connection.CId.Authentication.AccountCreation
{
    /// <summary>
    /// Creates the default demo account of the current broker in the provider's currency. Leverage and deposit
    /// stay zero: the creation message carries no fields, so the server picks them.
    /// </summary>
    public class CreateDefaultLinkedDemoAccountPromiseFactory : ICreateDefaultLinkedDemoAccountPromiseFactory
    {
        private readonly ICreateDemoTraderAccountService _createDemoTraderAccountService;
        private readonly ICreateDefaultLinkedAccountParamsProvider _paramsProvider;
        private readonly IBrokerConfigurationRepository _brokerConfigurationRepository;

        public CreateDefaultLinkedDemoAccountPromiseFactory(ICreateDemoTraderAccountService createDemoTraderAccountService,
            ICreateDefaultLinkedAccountParamsProvider paramsProvider, IBrokerConfigurationRepository brokerConfigurationRepository)
        {
            _createDemoTraderAccountService = createDemoTraderAccountService;
            _paramsProvider = paramsProvider;
            _brokerConfigurationRepository = brokerConfigurationRepository;
        }

        public IPromise<AuthenticationActionResult> Create(CancellationToken cancellationToken)
        {
            // There may be no current broker; the name and plant id are then passed as null.
            var broker = _brokerConfigurationRepository.CurrentBrokerConfiguration;
            // The currency comes from the demo-type parameters, whatever the user's other accounts
            // use.
            var currency = _paramsProvider.CreateForAccountType(EnvironmentType.Demo).Currency;
            var parameters = new CreateDemoAccountParameters(currency, 0m, AccountArrangementType.Hedging, false, null, 0m,
                broker?.ImmutableSimplifiedName, broker?.PlantId);

            // A result yields an authentication result holding the created account; the second
            // function yields AuthenticationActionResult.Unknown whatever it receives.
            return _createDemoTraderAccountService.CreateAccount(parameters, cancellationToken)
                .ConvertResult(result => new AuthenticationActionResult(result.ICIdTraderAccount), result => AuthenticationActionResult.Unknown);
        }
    }
}
