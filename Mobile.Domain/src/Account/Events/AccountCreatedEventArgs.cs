/*
 * Immutable argument object that carries the newly created trader account to AccountCreated
 * handlers.
 */
using Mobile.Domain.CId.Account;

namespace Mobile.Domain.Account.Events
{
    public class AccountCreatedEventArgs
    {
        public AccountCreatedEventArgs(ICIdTraderAccount traderAccount)
        {
            TraderAccount = traderAccount;
        }

        public ICIdTraderAccount TraderAccount { get; }
    }
}
