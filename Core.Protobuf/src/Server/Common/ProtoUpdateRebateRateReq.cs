/*
 * Request naming a trader and a rebate rate. Both are required, so protobuf-net writes them even
 * when they are zero. The payload type under tag 1 is optional, with this request's own type as
 * the fallback.
 */
using System;
using System.ComponentModel;
using System.Diagnostics;
using ProtoBuf;
using Core.Protobuf.Common;

namespace Core.Protobuf.Server.Common
{
    [ProtoContract()]
    [DebuggerDisplay("RebateRate:{RebateRate};TraderId:{TraderId}")]
    public partial class ProtoUpdateRebateRateReq : IExtensible, ILoggableProtoObject, IHasPayloadType
    {
        private IExtension __pbn__extensionData;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
            => Extensible.GetExtensionObject(ref __pbn__extensionData, createIfMissing);

        [ProtoMember(1, Name = @"payloadType")]
        [DefaultValue(ProtoCSPayloadType.PROTO_UPDATE_REBATE_RATE_REQ)]
        public ProtoCSPayloadType PayloadType { get => __pbn__PayloadType ?? ProtoCSPayloadType.PROTO_UPDATE_REBATE_RATE_REQ; set => __pbn__PayloadType = value; }
        public bool ShouldSerializePayloadType() => __pbn__PayloadType != null;
        public void ResetPayloadType() => __pbn__PayloadType = null;
        private ProtoCSPayloadType? __pbn__PayloadType;

        [ProtoMember(2, Name = @"traderId", IsRequired = true)]
        public long TraderId { get; set; }

        /// <summary>
        /// A plain int with no range check here, so zero or negative rates pass through unchanged.
        /// </summary>
        [ProtoMember(3, Name = @"rebateRate", IsRequired = true)]
        public int RebateRate { get; set; }

        void ILoggableProtoObject.Log(IProtoLogBuilder builder)
        {
            // Logs the rate before the trader id, in alphabetical order like the debugger display.
            builder
                .Property(RebateRate, nameof(RebateRate))
                .Property(TraderId, nameof(TraderId));
        }
        uint IHasPayloadType.PayloadType => (uint)PayloadType;
    }
}
