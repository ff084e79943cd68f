/*
 * Describes a request for one strategy provider's deals, narrowed by a closing-deals-only flag, a
 * starting timestamp and a count limit, and read and written by protobuf-net under the field
 * numbers in its ProtoMember attributes. Logging and the numeric payload type are reachable only
 * through the explicit interface members.
 */
using System;
using System.ComponentModel;
using System.Diagnostics;
using ProtoBuf;
using Core.Protobuf.Common;

namespace Core.Protobuf.JavaMirror.Messages
{
    [ProtoContract()]
    [DebuggerDisplay("ClosingDealsOnly:{ClosingDealsOnly};FromTimestamp:{FromTimestamp};Limit:{Limit};StrategyProviderId:{StrategyProviderId}")]
    public partial class ProtoJMStrategyProviderDealListReq : IExtensible, ILoggableProtoObject, IHasPayloadType
    {
        private IExtension __pbn__extensionData;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
            => Extensible.GetExtensionObject(ref __pbn__extensionData, createIfMissing);

        /// <summary>
        /// When unset, the getter returns the deal-list request value and
        /// ShouldSerializePayloadType is false, so field 1 is left off the wire and a reader still
        /// sees that value; setting it, even to that same value, makes it written.
        /// </summary>
        [ProtoMember(1, Name = @"payloadType")]
        [DefaultValue(ProtoJMPayloadType.PROTO_JM_STRATEGY_PROVIDER_DEAL_LIST_REQ)]
        public ProtoJMPayloadType PayloadType { get => __pbn__PayloadType ?? ProtoJMPayloadType.PROTO_JM_STRATEGY_PROVIDER_DEAL_LIST_REQ; set => __pbn__PayloadType = value; }
        public bool ShouldSerializePayloadType() => __pbn__PayloadType != null;
        public void ResetPayloadType() => __pbn__PayloadType = null;
        private ProtoJMPayloadType? __pbn__PayloadType;

        [ProtoMember(2, Name = @"strategyProviderId", IsRequired = true)]
        public long StrategyProviderId { get; set; }

        [ProtoMember(3, Name = @"closingDealsOnly", IsRequired = true)]
        public bool ClosingDealsOnly { get; set; }

        [ProtoMember(4, Name = @"fromTimestamp", IsRequired = true)]
        public long FromTimestamp { get; set; }

        [ProtoMember(5, Name = @"limit", IsRequired = true)]
        public int Limit { get; set; }

        void ILoggableProtoObject.Log(IProtoLogBuilder builder)
        {
            // Fields reach the builder in name order, the same order as the DebuggerDisplay text,
            // with FromTimestamp alone going through TimestampProperty.
            builder
                .Property(ClosingDealsOnly, nameof(ClosingDealsOnly))
                .TimestampProperty(FromTimestamp, nameof(FromTimestamp))
                .Property(Limit, nameof(Limit))
                .Property(StrategyProviderId, nameof(StrategyProviderId));
        }
        uint IHasPayloadType.PayloadType => (uint)PayloadType;
    }
}
