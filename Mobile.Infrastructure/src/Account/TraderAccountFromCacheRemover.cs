/*
 * Removes one trader account, matched by PellaroTraderAccountId, from both the cached all-brokers
 * repository and the persisted account list. The repository is resolved through Lazy on the first
 * call. The persisted list is read, filtered, and rewritten only when the filter actually dropped
 * something.
 */
using System;
using System.Linq;
using Mobile.Domain.Repositories.Account;
using Core.Container.Attributes;
using Mobile.Domain.CId.Account;

namespace Mobile.Infrastructure.Account
{
    [Export(InstanceKind.Singleton, typeof(ITraderAccountFromCacheRemover))]
    public sealed class TraderAccountFromCacheRemover : ITraderAccountFromCacheRemover
    {
        /// <summary>
        /// Wrapped in Lazy, so the repository is resolved on the first RemoveAccountIfExist call
        /// rather than at construction.
        /// </summary>
        private readonly Lazy<ICachedTraderAccountsFromAllBrokersRepository> _cachedTraderAccountsFromAllBrokersRepositoryLazy;
        private readonly ICidTraderAccountsPersistenceService _cidTraderAccountsPersistenceService;

        public TraderAccountFromCacheRemover(ICidTraderAccountsPersistenceService cidTraderAccountsPersistenceService, Lazy<ICachedTraderAccountsFromAllBrokersRepository> cachedTraderAccountsFromAllBrokersRepositoryLazy)
        {
            _cidTraderAccountsPersistenceService = cidTraderAccountsPersistenceService;
            _cachedTraderAccountsFromAllBrokersRepositoryLazy = cachedTraderAccountsFromAllBrokersRepositoryLazy;
        }

        public void RemoveAccountIfExist(long pellaroTraderAccountId)
        {
            _cachedTraderAccountsFromAllBrokersRepositoryLazy.Value.RemoveAccount(pellaroTraderAccountId);

            var traderAccounts = _cidTraderAccountsPersistenceService.ReadAccounts();
            var accountsWithoutRemovingOne = traderAccounts.Where(account => account.PellaroTraderAccountId != pellaroTraderAccountId).ToList();
            // Equal counts mean that no stored account had this id, so the write is skipped; if
            // several share the id, all of them are dropped in one write.
            if (accountsWithoutRemovingOne.Count == traderAccounts.Count)
            {
                return;
            }
            _cidTraderAccountsPersistenceService.WriteAccounts(accountsWithoutRemovingOne);
        }
    }
}
