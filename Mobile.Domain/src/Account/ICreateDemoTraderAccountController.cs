/*
 * Starts a demo account creation; unlike the live variant it takes an initial deposit, and the
 * inherited events report the outcome.
 */
namespace Mobile.Domain.Account
{
    public interface ICreateDemoTraderAccountController : ICreateAccountController
    {
        void Create(decimal deposit, string currency, decimal leverage, AccountArrangementType accountArrangement, 
            bool isSwapFree, AccountCreationReason reason, string brokerName, string plantId);
    }
}
