using System.Collections.Generic;
using System.Linq;
using Core.Container.Attributes;
using Mobile.Domain.CId.Account;
using Mobile.Domain.User;

namespace Mobile.Infrastructure.Server.PersistingMechanism.Users
{
    /// <summary>
    /// Moves the older record of the user's last trading account (broker name and login) to the
    /// record by CId trader account id, once that id can be found among the linked accounts. A
    /// record by id already present is kept.
    /// </summary>
    [Export(typeof(ILastLoggedUserMementoMigrator))]
    public class LastLoggedUserMementoMigrator : ILastLoggedUserMementoMigrator
    {
        private readonly ILastLoggedUserPersistenceService _lastLoggedUserPersistenceService;
        private readonly ILastLoggedInCidAccountPersistenceService _lastLoggedInCidAccountPersistenceService;

        public LastLoggedUserMementoMigrator(ILastLoggedUserPersistenceService lastLoggedUserPersistenceService,
            ILastLoggedInCidAccountPersistenceService lastLoggedInCidAccountPersistenceService)
        {
            _lastLoggedUserPersistenceService = lastLoggedUserPersistenceService;
            _lastLoggedInCidAccountPersistenceService = lastLoggedInCidAccountPersistenceService;
        }

        public void MigrateToCidReaderAccountIdMementoIfNeeded(IEnumerable<ICIdTraderAccount> accounts, long userId)
        {
            var lastLoggedTrader = _lastLoggedUserPersistenceService.TryGetLastLoggedTraderInfo(userId);
            if (lastLoggedTrader == null)
                return;

            if (_lastLoggedInCidAccountPersistenceService.GetLastPellaroAccountId() == null)
            {
                var account = accounts.FirstOrDefault(a => a.TraderLogin == lastLoggedTrader.Value.TraderLogin &&
                                                           a.BrokerName == lastLoggedTrader.Value.BrokerName);
                if (account == null)
                    return;

                _lastLoggedInCidAccountPersistenceService.SetLastPellaroAccountId(account.PellaroTraderAccountId);
            }

            _lastLoggedUserPersistenceService.DeleteUserLastLoggedTraderInfo(userId);
        }
    }
}
