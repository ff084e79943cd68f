/*
 * Declares reading trader accounts as a list and writing any sequence of them back, as one
 * persistence contract.
 */
using System.Collections.Generic;
using Mobile.Domain.CId.Account;

namespace Mobile.Infrastructure.Account
{
    public interface ICidTraderAccountsPersistenceService
    {
        List<ICIdTraderAccount> ReadAccounts();
        void WriteAccounts(IEnumerable<ICIdTraderAccount> accounts);
    }
}
