/*
 * Converts margin call notification settings between protobuf and domain form: threshold and
 * notification type are mapped by extension methods each way, while the last update time is read
 * only from incoming messages.
 */
using Mobile.Domain.CId.Account;
using Mobile.Domain.CId.EmailAlerts;
using Core.Container.Attributes;
using Core.Protobuf.CId.Messages;
using Mobile.Infrastructure.Server.Extensions;
using Mobile.Infrastructure.Server.Translators;
using Core.Tools.Time;

namespace Mobile.Infrastructure.Server.Connection.CId.Translators
{
    [Export(typeof(ICIdMarginCallNotificationTranslator), typeof(ICIdNotificationTranslatorBase<ProtoCHMarginCall, CIdMarginCall>))]
    public class CIdMarginCallNotificationTranslator : ICIdMarginCallNotificationTranslator
    {
        public CIdMarginCall ToDomain(ProtoCHMarginCall proto)
        {
            EmailAlertType eventType = proto.NotificationType.ToDomainEventType();

            return new CIdMarginCall(proto.MarginLevelThreshold.ToDomainMarginLevelThreshold(), UnixTimeFormatHelper.GetDateTimeFromMilliseconds(proto.UtcLastUpdateTimestamp), eventType);
        }

        public ProtoCHMarginCall ToProto(CIdMarginCall domain)
        {
            // Outgoing messages carry just the threshold and the notification type, so
            // UtcLastUpdateTimestamp stays unset here.
            return new ProtoCHMarginCall {MarginLevelThreshold = domain.MarginLevelThreshold.ToProtoMarginLevelThreshold(), NotificationType = domain.NotificationType.ToProtoEventType()};
        }
    }
}
