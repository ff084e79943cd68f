/*
 * Describes one notification setting: its type, its last update time and whether email and push
 * delivery are on. All four fields are marked required, so protobuf-net writes every one of them,
 * even at default values such as false or zero. Log hands the values to the builder, with the raw
 * long timestamp going through TimestampProperty.
 */
using System;
using System.Diagnostics;
using ProtoBuf;
using Core.Protobuf.Common;

namespace Core.Protobuf.CId.Messages
{
    [ProtoContract()]
    [DebuggerDisplay("NotificationType:{NotificationType};SendEmail:{SendEmail};SendPush:{SendPush};UtcLastUpdateTimestamp:{UtcLastUpdateTimestamp}")]
    public partial class ProtoCHNotification : IExtensible, ILoggableProtoObject
    {
        /// <summary>
        /// Holds fields this class does not declare, created on first request when createIfMissing
        /// is true.
        /// </summary>
        private IExtension __pbn__extensionData;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
            => Extensible.GetExtensionObject(ref __pbn__extensionData, createIfMissing);

        [ProtoMember(1, Name = @"notificationType", IsRequired = true)]
        public ProtoCHNotificationType NotificationType { get; set; }

        /// <summary>
        /// Stored as a plain long with no unit conversion here; only Log treats it as a timestamp.
        /// </summary>
        [ProtoMember(2, Name = @"utcLastUpdateTimestamp", IsRequired = true)]
        public long UtcLastUpdateTimestamp { get; set; }

        [ProtoMember(3, Name = @"sendEmail", IsRequired = true)]
        public bool SendEmail { get; set; }

        [ProtoMember(4, Name = @"sendPush", IsRequired = true)]
        public bool SendPush { get; set; }

        void ILoggableProtoObject.Log(IProtoLogBuilder builder)
        {
            builder
                .Property(NotificationType, nameof(NotificationType))
                .Property(SendEmail, nameof(SendEmail))
                .Property(SendPush, nameof(SendPush))
                .TimestampProperty(UtcLastUpdateTimestamp, nameof(UtcLastUpdateTimestamp));
        }
    }
}
