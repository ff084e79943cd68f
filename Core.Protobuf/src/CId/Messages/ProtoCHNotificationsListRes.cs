/*
 * Returns lists of notifications, margin calls and price alerts under the type
 * PROTO_CH_NOTIFICATIONS_LIST_RES, and also implements IProtoCHNotificationsListRes. The three
 * lists are get-only and created empty, so deserialization appends into them and callers never see
 * null. An empty list writes nothing for its field. Log passes each list to ListProperty.
 */
using System.Collections.Generic;
using System;
using System.ComponentModel;
using ProtoBuf;
using Core.Protobuf.Common;

namespace Core.Protobuf.CId.Messages
{
    [ProtoContract()]
    public partial class ProtoCHNotificationsListRes : IExtensible, ILoggableProtoObject, IHasPayloadType, IProtoCHNotificationsListRes
    {
        private IExtension __pbn__extensionData;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
            => Extensible.GetExtensionObject(ref __pbn__extensionData, createIfMissing);

        [ProtoMember(1, Name = @"payloadType")]
        [DefaultValue(ProtoCIDPayloadType.PROTO_CH_NOTIFICATIONS_LIST_RES)]
        public ProtoCIDPayloadType PayloadType { get => __pbn__PayloadType ?? ProtoCIDPayloadType.PROTO_CH_NOTIFICATIONS_LIST_RES; set => __pbn__PayloadType = value; }
        public bool ShouldSerializePayloadType() => __pbn__PayloadType != null;
        public void ResetPayloadType() => __pbn__PayloadType = null;
        private ProtoCIDPayloadType? __pbn__PayloadType;

        /// <summary>
        /// Repeated field 2; the property name is singular, but it holds every notification in the
        /// reply.
        /// </summary>
        [ProtoMember(2, Name = @"notification")]
        public List<ProtoCHNotification> Notification { get; } = new List<ProtoCHNotification>();

        /// <summary>
        /// Add to these lists rather than replacing them, since there is no setter.
        /// </summary>
        [ProtoMember(3, Name = @"marginCall")]
        public List<ProtoCHMarginCall> MarginCall { get; } = new List<ProtoCHMarginCall>();

        [ProtoMember(4, Name = @"priceAlert")]
        public List<ProtoCHPriceAlert> PriceAlert { get; } = new List<ProtoCHPriceAlert>();

        void ILoggableProtoObject.Log(IProtoLogBuilder builder)
        {
            builder
                .ListProperty(Notification, nameof(Notification))
                .ListProperty(MarginCall, nameof(MarginCall))
                .ListProperty(PriceAlert, nameof(PriceAlert));
        }
        uint IHasPayloadType.PayloadType => (uint)PayloadType;
    }
}
