/*
 * Turns a live account request into live creation parameters, filling in the trader's current
 * access rights, and hands them to the shared controller base.
 */
using Mobile.Domain.Account;
using Mobile.Domain.Account.Params;

namespace Mobile.Infrastructure.Server.CreateAccount
{
    public class CreateLiveTraderAccountController : CreateTraderAccountControllerBase, ICreateLiveTraderAccountController
    {
        private readonly ILiveAccountTraderAccessRightsProvider _accessRightsProvider;

        public CreateLiveTraderAccountController(ICreateLiveTraderAccountService createLiveTraderAccountService,
            ILiveAccountTraderAccessRightsProvider accessRightsProvider) : base(createLiveTraderAccountService)
        {
            _accessRightsProvider = accessRightsProvider;
        }

        /// <summary>
        /// isFirstAccount changes nothing in the request, which carries the currency and leverage.
        /// </summary>
        public void Create(string currency, decimal leverage, AccountArrangementType accountArrangementType, bool isSwapFree,
            bool isLimitedRisk, AccountCreationReason reason, string brokerName, string plantId, bool isFirstAccount = false)
        {
            // Access rights are read from the provider at each call, so a change made after
            // construction is picked up. The null leaves one parameter slot unset.
            Create(new CreateLiveAccountParameters(currency, leverage, accountArrangementType, isSwapFree, null, isLimitedRisk,
                _accessRightsProvider.TraderAccessRights, brokerName, plantId), reason);
        }
    }
}
