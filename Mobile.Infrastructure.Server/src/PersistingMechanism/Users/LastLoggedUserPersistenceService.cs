/*
 * Keeps, for each CId user id, the broker name and trader login that user last used, in a memento
 * supplied from outside. A save of that memento type is triggered whenever an entry is written or
 * actually removed. Reads come straight from the in-memory dictionary.
 */
using Core.Container.Attributes;
using Mobile.Domain.Persistence;
using Mobile.Domain.User;

namespace Mobile.Infrastructure.Server.PersistingMechanism.Users
{
    /// <summary>
    /// Every change is saved at once.
    /// </summary>
    [Export(typeof(ILastLoggedUserPersistenceService))]
    public class LastLoggedUserPersistenceService : ILastLoggedUserPersistenceService
    {
        private readonly LastLoggedUserMemento _memento;
        private readonly IPersistenceService _persistenceService;

        public LastLoggedUserPersistenceService(LastLoggedUserMemento memento, IPersistenceService persistenceService)
        {
            _memento = memento;
            _persistenceService = persistenceService;
        }

        public void SetLastLoggedTraderInfo(long cidUserId, string brokerName, long traderLogin)
        {
            // Indexer assignment adds or overwrites, so a second login by the same user replaces
            // the earlier broker and login.
            _memento.LastLoggedTraders[cidUserId] = new LastLoggedTraderMemento { BrokerName = brokerName, TraderLogin = traderLogin };
            Save();
        }

        public (string BrokerName, long TraderLogin)? TryGetLastLoggedTraderInfo(long cidUserId)
        {
            // Returns null when the user has no entry; otherwise returns a tuple copied from the
            // stored memento.
            return _memento.LastLoggedTraders.TryGetValue(cidUserId, out var trader)
                ? (trader.BrokerName, trader.TraderLogin)
                : null;
        }

        public void DeleteUserLastLoggedTraderInfo(long cidUserId)
        {
            // Remove reports false for an unknown id, so deleting a user that has no entry
            // triggers no save.
            if (_memento.LastLoggedTraders.Remove(cidUserId))
            {
                Save();
            }
        }

        private void Save()
        {
            _persistenceService.SaveMementoByTypeAsync(typeof(LastLoggedUserMemento));
        }
    }
}
