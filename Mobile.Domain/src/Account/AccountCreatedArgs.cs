/*
 * Immutable payload that pairs a newly created trader account with the reason it was created. Both
 * values are set once in the constructor.
 */
using Mobile.Domain.CId.Account;

namespace Mobile.Domain.Account
{
    public class AccountCreatedArgs
    {
        public AccountCreatedArgs(ICIdTraderAccount traderAccount, AccountCreationReason reason)
        {
            TraderAccount = traderAccount;
            Reason = reason;
        }

        public ICIdTraderAccount TraderAccount { get; }
        public AccountCreationReason Reason { get; }
    }
}
