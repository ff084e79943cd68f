/*
 * Turns a demo account request with a starting deposit into demo creation parameters and hands
 * them to the shared controller base.
 */
using Mobile.Domain.Account;
using Mobile.Domain.Account.Params;

namespace Mobile.Infrastructure.Server.CreateAccount
{
    public class CreateDemoTraderAccountController : CreateTraderAccountControllerBase, ICreateDemoTraderAccountController
    {
        public CreateDemoTraderAccountController(ICreateDemoTraderAccountService createDemoTraderAccountService) : base(createDemoTraderAccountService)
        {
        }

        public void Create(decimal deposit, string currency, decimal leverage, AccountArrangementType accountArrangement,
            bool isSwapFree, AccountCreationReason reason, string brokerName, string plantId)
        {
            // The null leaves one parameter slot unset. The deposit is read back by the demo
            // service, which casts the parameters to this type.
            Create(new CreateDemoAccountParameters(currency, leverage, accountArrangement, isSwapFree, null, deposit, brokerName, plantId), reason);
        }
    }
}
