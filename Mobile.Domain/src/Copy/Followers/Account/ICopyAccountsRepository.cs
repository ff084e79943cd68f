/*
 * Exposes a collection of trader accounts alongside the ready-status members inherited from
 * IReadyStatusProvider.
 */
using System;
using Mobile.Domain.Application.Ready;
using Mobile.Domain.CId.Account;
using Mobile.Domain.Repositories.Collections;

namespace Mobile.Domain.Copy.Followers.Account
{
    public interface ICopyAccountsRepository : IReadyStatusProvider
    {
        IRepositoryItems<ICIdTraderAccount> Accounts { get; }
    }
}
