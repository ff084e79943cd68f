/*
 * Converts email alert notification settings between the protobuf message and the domain object,
 * mapping the notification type through shared event type extensions in both directions.
 */
using Mobile.Domain.CId.EmailAlerts;
using Core.Container.Attributes;
using Core.Protobuf.CId.Messages;
using Mobile.Infrastructure.Server.Translators;
using Core.Tools.Time;

namespace Mobile.Infrastructure.Server.Connection.CId.Translators
{
    [Export(typeof(ICIdEmailAlertTranslator), typeof(ICIdNotificationTranslatorBase<ProtoCHNotification, ICIdEmailAlert>))]
    public class CIdEmailAlertTranslator : ICIdEmailAlertTranslator
    {
        public ICIdEmailAlert ToDomain(ProtoCHNotification proto)
        {
            EmailAlertType eventType = proto.NotificationType.ToDomainEventType();

            // The last update timestamp arrives as Unix milliseconds and becomes a DateTime;
            // ToProto sends no timestamp back, only the type and the email and push flags.
            return new CIdEmailAlert(UnixTimeFormatHelper.GetDateTimeFromMilliseconds(proto.UtcLastUpdateTimestamp), eventType, proto.SendEmail, proto.SendPush);
        }

        public ProtoCHNotification ToProto(ICIdEmailAlert domain)
        {
            return new ProtoCHNotification {NotificationType = domain.NotificationType.ToProtoEventType(), SendEmail = domain.SendEmail, SendPush = domain.SendPush};
        }
    }
}
