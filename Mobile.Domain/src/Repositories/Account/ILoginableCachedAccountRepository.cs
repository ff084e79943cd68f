/*
 * Lists cached trader accounts that can be logged into, as repository items.
 */
using System;

namespace Mobile.Domain.Repositories.Account
{
    public interface ILoginableCachedAccountRepository
    {
        Mobile.Domain.Repositories.Collections.IRepositoryItems<Mobile.Domain.CId.Account.ICIdTraderAccount> Accounts { get; }
    }
}
