/*
 * Marks the notification translator that turns hub notifications into email alerts.
 */
using Mobile.Domain.CId.EmailAlerts;
using Core.Protobuf.CId.Messages;

namespace Mobile.Infrastructure.Server.Connection.CId.Translators
{
    public interface ICIdEmailAlertTranslator : ICIdNotificationTranslatorBase<ProtoCHNotification, ICIdEmailAlert>
    {
    }
}
