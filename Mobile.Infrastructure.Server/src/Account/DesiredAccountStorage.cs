/*
 * Holds the trader account id the user wants to log in to. It is seeded from the persisted
 * last-logged-in id at construction and can be reloaded from it on demand. A new id is accepted
 * only when the loginable cached account repository currently lists an account with that id;
 * otherwise the request is logged and ignored. PersistDesiredAccount writes the current id back to
 * persistence. RequestStorageCheck only raises StorageStateCheckRequested for subscribers to act
 * on.
 */
using System;
using System.Linq;
using Mobile.Domain.Repositories.Account;
using Mobile.Domain.User;
using Core.Container.Attributes;
using Core.Tools.Application.Instrumentation.Log;
using Core.Tools.Extensions;

namespace Mobile.Infrastructure.Server.Account
{
    [Export(InstanceKind.SingleInstance, typeof(IDesiredAccountStorage))]
    public class DesiredAccountStorage : IDesiredAccountStorage
    {
        private static readonly ILogger _logger = LoggerFactory.GetClassLogger("DesiredAccountStorage");
        private readonly ILastLoggedInCidAccountPersistenceService _lastLoggedInCidAccountPersistenceService;
        private readonly ILoginableCachedAccountRepository _loginableCachedAccountRepository;

        public DesiredAccountStorage(ILoginableCachedAccountRepository loginableCachedAccountRepository, ILastLoggedInCidAccountPersistenceService lastLoggedInCidAccountPersistenceService)
        {
            _loginableCachedAccountRepository = loginableCachedAccountRepository;
            _lastLoggedInCidAccountPersistenceService = lastLoggedInCidAccountPersistenceService;
            // Starts from the persisted value, so the stored account stays desired until it is
            // reset or replaced.
            DesiredPellaroTraderAccountId = _lastLoggedInCidAccountPersistenceService.GetLastPellaroAccountId();
        }

        public long? DesiredPellaroTraderAccountId { get; private set; }

        public void Reset()
        {
            // Clears only the in-memory value; the stored id is left as it is.
            DesiredPellaroTraderAccountId = null;
        }

        public void TryReloadFromDisk()
        {
            DesiredPellaroTraderAccountId = _lastLoggedInCidAccountPersistenceService.GetLastPellaroAccountId();
        }

        public void PersistDesiredAccount()
        {
            // A null id is never written, so Reset followed by Persist keeps the previously stored
            // id.
            if (!DesiredPellaroTraderAccountId.HasValue)
            {
                _logger.Info("Desired account is not set, nothing to persist");
                return;
            }
            _lastLoggedInCidAccountPersistenceService.SetLastPellaroAccountId(DesiredPellaroTraderAccountId.Value);
        }

        public void RequestStorageCheck()
        {
            StorageStateCheckRequested.Raise();
        }

        public event Action StorageStateCheckRequested;

        public void SetDesiredPellaroTraderAccountId(long pellaroTraderAccountId)
        {
            // All returns true on an empty list, so when no accounts are cached every id is
            // rejected.
            if (_loginableCachedAccountRepository.Accounts.All(account => account.PellaroTraderAccountId != pellaroTraderAccountId))
            {
                _logger.Info($"Desired account is not in the list of available accounts. Desired account: {pellaroTraderAccountId}");
                return;
            }
            DesiredPellaroTraderAccountId = pellaroTraderAccountId; 
        }
    }
}
