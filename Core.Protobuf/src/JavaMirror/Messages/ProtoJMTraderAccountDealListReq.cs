/*
 * Request message holding a payload type tag, the trader login, an optional plant id, a
 * closing-only flag, a start timestamp and a limit. The payload type falls back to this request's
 * own enum value and is exposed as a uint through the explicit IHasPayloadType member. Log reports
 * the fields in name order rather than field order.
 */
using System;
using System.ComponentModel;
using System.Diagnostics;
using ProtoBuf;
using Core.Protobuf.Common;

namespace Core.Protobuf.JavaMirror.Messages
{
    [ProtoContract()]
    [DebuggerDisplay("ClosingDealsOnly:{ClosingDealsOnly};FromTimestamp:{FromTimestamp};Limit:{Limit};PlantId:{PlantId};TraderLogin:{TraderLogin}")]
    public partial class ProtoJMTraderAccountDealListReq : IExtensible, ILoggableProtoObject, IHasPayloadType
    {
        private IExtension __pbn__extensionData;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
            => Extensible.GetExtensionObject(ref __pbn__extensionData, createIfMissing);

        [ProtoMember(1, Name = @"payloadType")]
        [DefaultValue(ProtoJMPayloadType.PROTO_JM_TRADER_ACCOUNT_DEAL_LIST_REQ)]
        public ProtoJMPayloadType PayloadType { get => __pbn__PayloadType ?? ProtoJMPayloadType.PROTO_JM_TRADER_ACCOUNT_DEAL_LIST_REQ; set => __pbn__PayloadType = value; }
        public bool ShouldSerializePayloadType() => __pbn__PayloadType != null;
        public void ResetPayloadType() => __pbn__PayloadType = null;
        private ProtoJMPayloadType? __pbn__PayloadType;

        [ProtoMember(2, Name = @"traderLogin", IsRequired = true)]
        public long TraderLogin { get; set; }

        [ProtoMember(3, Name = @"plantId")]
        public string PlantId { get; set; }
        public bool ShouldSerializePlantId() => PlantId != null;
        public void ResetPlantId() => PlantId = null;

        /// <summary>
        /// Fields 4 to 6 are required, so they are written on every encode even when false or 0.
        /// The setters accept any value.
        /// </summary>
        [ProtoMember(4, Name = @"closingDealsOnly", IsRequired = true)]
        public bool ClosingDealsOnly { get; set; }

        [ProtoMember(5, Name = @"fromTimestamp", IsRequired = true)]
        public long FromTimestamp { get; set; }

        [ProtoMember(6, Name = @"limit", IsRequired = true)]
        public int Limit { get; set; }

        void ILoggableProtoObject.Log(IProtoLogBuilder builder)
        {
            // FromTimestamp is passed through TimestampProperty, while the other values go through
            // plain Property calls.
            builder
                .Property(ClosingDealsOnly, nameof(ClosingDealsOnly))
                .TimestampProperty(FromTimestamp, nameof(FromTimestamp))
                .Property(Limit, nameof(Limit))
                .Property(PlantId, nameof(PlantId))
                .Property(TraderLogin, nameof(TraderLogin));
        }
        uint IHasPayloadType.PayloadType => (uint)PayloadType;
    }
}
