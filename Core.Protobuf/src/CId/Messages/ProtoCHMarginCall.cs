/*
 * Defines a nested message without a payload type: a notification type, an integer threshold and a
 * long UTC timestamp, all required. The margin call update request and event embed it, and its log
 * formats the timestamp through TimestampProperty.
 */
using System;
using System.Diagnostics;
using ProtoBuf;
using Core.Protobuf.Common;

namespace Core.Protobuf.CId.Messages
{
    [ProtoContract()]
    [DebuggerDisplay("MarginLevelThreshold:{MarginLevelThreshold};NotificationType:{NotificationType};UtcLastUpdateTimestamp:{UtcLastUpdateTimestamp}")]
    public partial class ProtoCHMarginCall : IExtensible, ILoggableProtoObject
    {
        private IExtension __pbn__extensionData;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
            => Extensible.GetExtensionObject(ref __pbn__extensionData, createIfMissing);

        /// <summary>
        /// All three members are IsRequired, so zero values, such as a threshold of 0 or a
        /// timestamp of 0, are still written rather than omitted.
        /// </summary>
        [ProtoMember(1, Name = @"notificationType", IsRequired = true)]
        public ProtoCHNotificationType NotificationType { get; set; }

        [ProtoMember(2, Name = @"marginLevelThreshold", IsRequired = true)]
        public int MarginLevelThreshold { get; set; }

        [ProtoMember(3, Name = @"utcLastUpdateTimestamp", IsRequired = true)]
        public long UtcLastUpdateTimestamp { get; set; }

        void ILoggableProtoObject.Log(IProtoLogBuilder builder)
        {
            // The log lists the threshold before the notification type, unlike the field
            // numbering, so log output follows this chain and not the wire order.
            builder
                .Property(MarginLevelThreshold, nameof(MarginLevelThreshold))
                .Property(NotificationType, nameof(NotificationType))
                .TimestampProperty(UtcLastUpdateTimestamp, nameof(UtcLastUpdateTimestamp));
        }
    }
}
