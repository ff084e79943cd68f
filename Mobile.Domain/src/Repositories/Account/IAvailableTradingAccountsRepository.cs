using System;
using System.Collections.Generic;
using Mobile.Domain.Application.Ready;
using Mobile.Domain.CId.Account;

namespace Mobile.Domain.Repositories.Account
{
    /// <summary>
    /// The trader accounts of the logged-in user; Accounts is complete once the repository is ready.
    /// </summary>
    public interface IAvailableTradingAccountsRepository : IReadyStatusProvider
    {
        IReadOnlyCollection<ICIdTraderAccount> Accounts { get; }
    }
}
