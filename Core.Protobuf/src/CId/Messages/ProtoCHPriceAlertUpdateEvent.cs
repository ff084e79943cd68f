/*
 * Event reporting a change to one price alert: the alert itself plus Triggered and Deleted flags,
 * all three logged in that order.
 */
using System;
using System.ComponentModel;
using ProtoBuf;
using Core.Protobuf.Common;

namespace Core.Protobuf.CId.Messages
{
    [ProtoContract()]
    public partial class ProtoCHPriceAlertUpdateEvent : IExtensible, ILoggableProtoObject, IHasPayloadType
    {
        /// <summary>
        /// Extension storage for unrecognised fields, kept so that rewrites preserve them.
        /// </summary>
        private IExtension __pbn__extensionData;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
            => Extensible.GetExtensionObject(ref __pbn__extensionData, createIfMissing);

        /// <summary>
        /// The getter falls back to the DefaultValue constant while unset, and
        /// ShouldSerializePayloadType then omits field 1.
        /// </summary>
        [ProtoMember(1, Name = @"payloadType")]
        [DefaultValue(ProtoCIDPayloadType.PROTO_CH_PRICE_ALERT_UPDATE_EVENT)]
        public ProtoCIDPayloadType PayloadType { get => __pbn__PayloadType ?? ProtoCIDPayloadType.PROTO_CH_PRICE_ALERT_UPDATE_EVENT; set => __pbn__PayloadType = value; }
        public bool ShouldSerializePayloadType() => __pbn__PayloadType != null;
        public void ResetPayloadType() => __pbn__PayloadType = null;
        private ProtoCIDPayloadType? __pbn__PayloadType;

        /// <summary>
        /// There is no ShouldSerialize method here; a null alert is simply left out by
        /// protobuf-net.
        /// </summary>
        [ProtoMember(2, Name = @"priceAlert")]
        public ProtoCHPriceAlert PriceAlert { get; set; }

        /// <summary>
        /// False when field 3 is absent, as for a fresh instance.
        /// </summary>
        [ProtoMember(3, Name = @"triggered")]
        public bool Triggered { get; set; }

        /// <summary>The alert was deleted: the app drops it from its list.</summary>
        [ProtoMember(4, Name = @"deleted")]
        public bool Deleted { get; set; }

        void ILoggableProtoObject.Log(IProtoLogBuilder builder)
        {
            builder
                .Property(PriceAlert, nameof(PriceAlert))
                .Property(Triggered, nameof(Triggered))
                .Property(Deleted, nameof(Deleted));
        }
        uint IHasPayloadType.PayloadType => (uint)PayloadType;
    }
}
