/*
 * Lists visible linked trader accounts as a plain enumerable, with a ready status.
 */
using System.Collections.Generic;
using Mobile.Domain.Application.Ready;
using Mobile.Domain.CId.Account;

namespace Mobile.Domain.Repositories.Account
{
    public interface IVisibleLinkedAccountRepository : IReadyStatusProvider
    {
        IEnumerable<ICIdTraderAccount> Accounts { get; }
    }
}
