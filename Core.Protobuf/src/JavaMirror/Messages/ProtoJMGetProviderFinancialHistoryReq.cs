/*
 * Request message naming a strategy provider and a starting timestamp. Both are required protobuf
 * fields and payload type stays optional. The explicit Log writes the two values into the
 * structured log builder.
 */
using System;
using System.ComponentModel;
using System.Diagnostics;
using ProtoBuf;
using Core.Protobuf.Common;

namespace Core.Protobuf.JavaMirror.Messages
{
    [ProtoContract()]
    [DebuggerDisplay("FromTimestamp:{FromTimestamp};StrategyProviderId:{StrategyProviderId}")]
    public partial class ProtoJMGetProviderFinancialHistoryReq : IExtensible, ILoggableProtoObject, IHasPayloadType
    {
        private IExtension __pbn__extensionData;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
            => Extensible.GetExtensionObject(ref __pbn__extensionData, createIfMissing);

        [ProtoMember(1, Name = @"payloadType")]
        [DefaultValue(ProtoJMPayloadType.PROTO_JM_GET_PROVIDER_FINANCIAL_HISTORY_REQ)]
        public ProtoJMPayloadType PayloadType { get => __pbn__PayloadType ?? ProtoJMPayloadType.PROTO_JM_GET_PROVIDER_FINANCIAL_HISTORY_REQ; set => __pbn__PayloadType = value; }
        public bool ShouldSerializePayloadType() => __pbn__PayloadType != null;
        public void ResetPayloadType() => __pbn__PayloadType = null;
        private ProtoJMPayloadType? __pbn__PayloadType;

        /// <summary>
        /// IsRequired makes protobuf-net write this field even when it is 0, so a zero timestamp is
        /// sent rather than dropped as a default.
        /// </summary>
        [ProtoMember(2, Name = @"fromTimestamp", IsRequired = true)]
        public long FromTimestamp { get; set; }

        [ProtoMember(3, Name = @"strategyProviderId", IsRequired = true)]
        public long StrategyProviderId { get; set; }

        void ILoggableProtoObject.Log(IProtoLogBuilder builder)
        {
            // FromTimestamp goes through TimestampProperty while the id uses plain Property.
            // Values are logged in name order, matching the DebuggerDisplay text.
            builder
                .TimestampProperty(FromTimestamp, nameof(FromTimestamp))
                .Property(StrategyProviderId, nameof(StrategyProviderId));
        }
        uint IHasPayloadType.PayloadType => (uint)PayloadType;
    }
}
