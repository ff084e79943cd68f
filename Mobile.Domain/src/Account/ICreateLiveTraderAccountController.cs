/*
 * Starts a live account creation with no deposit but with a limited-risk flag; isFirstAccount
 * defaults to false, and the inherited events report the outcome.
 */
namespace Mobile.Domain.Account
{
    public interface ICreateLiveTraderAccountController : ICreateAccountController
    {
        void Create(string currency, decimal leverage, AccountArrangementType accountArrangementType, bool isSwapFree,
            bool isLimitedRisk, AccountCreationReason reason, string brokerName, string plantId, bool isFirstAccount = false);
    }
}
