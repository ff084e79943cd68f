/*
 * Stores margin level thresholds in a memento keyed by the numeric value of the alert type, and
 * asks the persistence service to save that memento after each change.
 */
using Core.Container.Attributes;
using Mobile.Domain.CId.EmailAlerts;
using Mobile.Domain.Persistence;

namespace Mobile.Infrastructure.Server.Connection.CId.Alerts
{
    /// <summary>
    /// Every margin call is saved at once; a later one of the same type replaces the earlier.
    /// </summary>
    [Export(typeof(ICIdMarginCallPersistenceService))]
    public class CIdMarginCallPersistenceService : ICIdMarginCallPersistenceService
    {
        private readonly CIdMarginCallValuesMemento _memento;
        private readonly IPersistenceService _persistenceService;

        public CIdMarginCallPersistenceService(CIdMarginCallValuesMemento memento, IPersistenceService persistenceService)
        {
            _memento = memento;
            _persistenceService = persistenceService;
        }

        public void PersistMarginCall(CIdMarginCall marginCall)
        {
            // The enum is cast to int, so the key is the alert type's underlying number.
            _memento.MarginLevelThresholds[(int)marginCall.NotificationType] = marginCall.MarginLevelThreshold;
            // The save is started but not awaited here.
            _persistenceService.SaveMementoByTypeAsync(typeof(CIdMarginCallValuesMemento));
        }

        public decimal? TryGetValueByMarginCallType(EmailAlertType emailAlertType)
        {
            // A type never persisted yields null rather than zero.
            return _memento.MarginLevelThresholds.TryGetValue((int)emailAlertType, out var value) ? value : (decimal?)null;
        }
    }
}
