/*
 * Carries one trader account, set at construction, to the handlers of an authentication event.
 */
using System;
using Mobile.Domain.CId.Account;

namespace Mobile.Domain.Connection
{
    public class AuthenticatedArgs
    {
        public AuthenticatedArgs(ICIdTraderAccount account)
        {
            Account = account;
        }

        public ICIdTraderAccount Account { get; }
    }
}
