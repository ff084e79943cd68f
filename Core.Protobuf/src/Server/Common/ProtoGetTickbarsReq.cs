/*
 * Requests tick bars for one symbol up to ToTimestamp, limited by Count and grouped by a
 * ProtoTickbarPeriod. Every field except the payload type is required and is therefore always
 * written. That includes a zero SymbolId, Count or ToTimestamp on a request whose fields were
 * never assigned.
 */
using System;
using System.ComponentModel;
using System.Diagnostics;
using ProtoBuf;
using Core.Protobuf.Common;

namespace Core.Protobuf.Server.Common
{
    [ProtoContract()]
    [DebuggerDisplay("Count:{Count};Period:{Period};SymbolId:{SymbolId};ToTimestamp:{ToTimestamp}")]
    public partial class ProtoGetTickbarsReq : IExtensible, ILoggableProtoObject, IHasPayloadType
    {
        private IExtension __pbn__extensionData;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
            => Extensible.GetExtensionObject(ref __pbn__extensionData, createIfMissing);

        [ProtoMember(1, Name = @"payloadType")]
        [DefaultValue(ProtoCSPayloadType.PROTO_GET_TICKBARS_REQ)]
        public ProtoCSPayloadType PayloadType { get => __pbn__PayloadType ?? ProtoCSPayloadType.PROTO_GET_TICKBARS_REQ; set => __pbn__PayloadType = value; }
        public bool ShouldSerializePayloadType() => __pbn__PayloadType != null;
        public void ResetPayloadType() => __pbn__PayloadType = null;
        private ProtoCSPayloadType? __pbn__PayloadType;

        [ProtoMember(2, Name = @"symbolId", IsRequired = true)]
        public long SymbolId { get; set; }

        /// <summary>
        /// Period starts as ProtoTickbarPeriod.AnyTickbar, so a request built without setting it
        /// sends that value. Because the field is required, it goes on the wire whatever its value.
        /// </summary>
        [ProtoMember(3, Name = @"period", IsRequired = true)]
        public ProtoTickbarPeriod Period { get; set; } = ProtoTickbarPeriod.AnyTickbar;

        [ProtoMember(4, Name = @"toTimestamp", IsRequired = true)]
        public long ToTimestamp { get; set; }

        [ProtoMember(5, Name = @"count", IsRequired = true)]
        public uint Count { get; set; }

        /// <summary>
        /// Period is logged as its enum value and ToTimestamp through TimestampProperty. The
        /// payload type is not logged.
        /// </summary>
        void ILoggableProtoObject.Log(IProtoLogBuilder builder)
        {
            builder
                .Property(Count, nameof(Count))
                .Property(Period, nameof(Period))
                .Property(SymbolId, nameof(SymbolId))
                .TimestampProperty(ToTimestamp, nameof(ToTimestamp));
        }
        uint IHasPayloadType.PayloadType => (uint)PayloadType;
    }
}
