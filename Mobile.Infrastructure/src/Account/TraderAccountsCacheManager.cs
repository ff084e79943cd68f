/*
 * Keeps the persisted list of linked trader accounts in line with the auto-login setting. At
 * construction it either writes the current linked accounts, if the all-brokers repository is
 * ready, or loads the stored list into the cached repository. After that, three events (linked
 * accounts changed, the auto-login flag changed, cached accounts updated) all run
 * SaveCIdTraderAccountsIfRequired. That method rewrites the whole stored list, either from
 * AllLinkedAccounts or as an empty list. Dispose removes the same three handlers.
 */
using System;
using System.Collections.Generic;
using Core.Container.Attributes;
using Mobile.Domain.CId.Account;
using Mobile.Domain.Repositories.Account;
using Mobile.Infrastructure.Server.Connection.CId;
using Mobile.Domain.Application.Ready;
using Mobile.Domain.CId.Authentication;

namespace Mobile.Infrastructure.Account
{
    [Export(InstanceKind.Singleton, typeof(ITraderAccountsCacheManager))]
    // ReSharper disable once ClassNeverInstantiated.Global
    public sealed class TraderAccountsCacheManager : ITraderAccountsCacheManager
    {
        private readonly IAccountsFromAllBrokersRepository _accountsFromAllBrokersRepository;
        private readonly ICachedTraderAccountsFromAllBrokersRepository _cachedTraderAccountsFromAllBrokersRepository;
        private readonly ICIdLoginPersistenceManager _cIdLoginPersistenceManager;
        private readonly ICidTraderAccountsPersistenceService _cidTraderAccountsPersistenceService;

        public TraderAccountsCacheManager(ICidTraderAccountsPersistenceService cidTraderAccountsPersistenceService, IAccountsFromAllBrokersRepository accountsFromAllBrokersRepository, ICachedTraderAccountsFromAllBrokersRepository cachedTraderAccountsFromAllBrokersRepository, ICIdLoginPersistenceManager cIdLoginPersistenceManager)
        {
            _cidTraderAccountsPersistenceService = cidTraderAccountsPersistenceService;
            _accountsFromAllBrokersRepository = accountsFromAllBrokersRepository;
            _cachedTraderAccountsFromAllBrokersRepository = cachedTraderAccountsFromAllBrokersRepository;
            _cIdLoginPersistenceManager = cIdLoginPersistenceManager;
            // The initial save or load runs before the handlers are attached, so it happens once,
            // directly, and is not triggered by an event.
            if (_accountsFromAllBrokersRepository.IsReady)
            {
                SaveCIdTraderAccountsIfRequired();
            }
            else
            {
                // if not initialized yet, read from local storage
                LoadCachedTraderAccounts();
            }
            // Each event triggers a full rewrite from AllLinkedAccounts. Even
            // ExistingAccountsAreUpdated on the cached repository saves the live repository's
            // list, not the cached one.
            _accountsFromAllBrokersRepository.AllLinkedAccounts.Changed += SaveCIdTraderAccountsIfRequired;
            _cIdLoginPersistenceManager.IsAutoLoginNeededOnStartChanged += SaveCIdTraderAccountsIfRequired;
            _cachedTraderAccountsFromAllBrokersRepository.ExistingAccountsAreUpdated += SaveCIdTraderAccountsIfRequired;
        }

        private void LoadCachedTraderAccounts()
        {
            // Without auto-login on start, nothing is loaded and the cached repository is left as
            // it is.
            if (!_cIdLoginPersistenceManager.IsAutoLoginNeededOnStart)
            {
                return;
            }
            var storedCachedTraderAccounts = _cidTraderAccountsPersistenceService.ReadAccounts();
            _cachedTraderAccountsFromAllBrokersRepository.SetCachedTraderAccounts(storedCachedTraderAccounts);
        }

        private void SaveCIdTraderAccountsIfRequired()
        {
            // When auto-login is off, an empty list is written, which replaces any accounts stored
            // earlier.
            if (_cIdLoginPersistenceManager.IsAutoLoginNeededOnStart)
            {
                SaveCIdTraderAccountsInMemento(_accountsFromAllBrokersRepository.AllLinkedAccounts);
            }
            else
            {
                SaveCIdTraderAccountsInMemento(Array.Empty<ICIdTraderAccount>());
            }
        }

        private void SaveCIdTraderAccountsInMemento(IEnumerable<ICIdTraderAccount> cIdTraderAccounts)
        {
            _cidTraderAccountsPersistenceService.WriteAccounts(cIdTraderAccounts);
        }

        public void Dispose()
        {
            _cIdLoginPersistenceManager.IsAutoLoginNeededOnStartChanged -= SaveCIdTraderAccountsIfRequired;
            _accountsFromAllBrokersRepository.AllLinkedAccounts.Changed -= SaveCIdTraderAccountsIfRequired;
            _cachedTraderAccountsFromAllBrokersRepository.ExistingAccountsAreUpdated -= SaveCIdTraderAccountsIfRequired;
        }
    }
}
