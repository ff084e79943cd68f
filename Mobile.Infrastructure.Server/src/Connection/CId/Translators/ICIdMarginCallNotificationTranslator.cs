/*
 * Marks the notification translator that turns hub margin call messages into CIdMarginCall
 * objects.
 */
using Mobile.Domain.CId.EmailAlerts;
using Core.Protobuf.CId.Messages;

namespace Mobile.Infrastructure.Server.Connection.CId.Translators
{
    public interface ICIdMarginCallNotificationTranslator : ICIdNotificationTranslatorBase<ProtoCHMarginCall, CIdMarginCall>
    {
    }
}
