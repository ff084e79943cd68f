/*
 * Lists enabled linked trader accounts as repository items with a ready status, and raises
 * AccountUpdated with the account that changed.
 */
using System;
using Mobile.Domain.Application.Ready;
using Mobile.Domain.CId.Account;
using Mobile.Domain.Repositories.Collections;

namespace Mobile.Domain.Repositories.Account
{
    public interface IEnabledLinkedAccountRepository : IReadyStatusProvider
    {
        event Action<ICIdTraderAccount> AccountUpdated;
        IRepositoryItems<ICIdTraderAccount> Accounts { get; }
    }
}
