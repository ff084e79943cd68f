/*
 * Stores margin calls and looks a value up by email alert type; the nullable result allows for no
 * stored value.
 */
using Mobile.Domain.CId.Account;
using Mobile.Domain.CId.EmailAlerts;

namespace Mobile.Infrastructure.Server.Connection.CId.Alerts
{
    public interface ICIdMarginCallPersistenceService
    {
        void PersistMarginCall(CIdMarginCall marginCall);
        decimal? TryGetValueByMarginCallType(EmailAlertType emailAlertType);
    }
}
