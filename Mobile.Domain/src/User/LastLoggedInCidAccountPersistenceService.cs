/*
 * Stores the last Pellaro account id in a persisted memento, reading and writing it through the
 * shared persistence service.
 */
using Mobile.Domain.Persistence;

namespace Mobile.Domain.User
{
    /// <summary>
    /// Every change is saved at once.
    /// </summary>
    public class LastLoggedInCidAccountPersistenceService : ILastLoggedInCidAccountPersistenceService
    {
        private readonly IPersistenceService _persistenceService;

        public LastLoggedInCidAccountPersistenceService(IPersistenceService persistenceService)
        {
            _persistenceService = persistenceService;
        }

        public void SetLastPellaroAccountId(long? pellaroTraderAccountId)
        {
            var memento = _persistenceService.GetMementoBy<LastLoggedInCidAccountMemento>();
            // Returns early when the id is unchanged, so repeated calls with the same id, null to
            // null included, cause no save.
            if (memento.LastPellaroAccountId == pellaroTraderAccountId)
                return;
            memento.LastPellaroAccountId = pellaroTraderAccountId;
            // The returned task is not awaited, so this method returns before the save completes.
            _persistenceService.SaveMementoByTypeAsync(typeof(LastLoggedInCidAccountMemento));
        }

        public long? GetLastPellaroAccountId()
        {
            return _persistenceService.GetMementoBy<LastLoggedInCidAccountMemento>().LastPellaroAccountId;
        }
    }
}
