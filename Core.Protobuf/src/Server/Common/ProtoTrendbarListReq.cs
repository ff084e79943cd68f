/*
 * Request for a run of bars for one symbol between two timestamps, with a period and a bar type.
 * All five body fields are required, so protobuf-net writes each one even when it holds its
 * default. The payload type under tag 1 stays optional. Logging formats both timestamps through
 * TimestampProperty and lists the fields alphabetically.
 */
using System;
using System.ComponentModel;
using System.Diagnostics;
using ProtoBuf;
using Core.Protobuf.Common;

namespace Core.Protobuf.Server.Common
{
    [ProtoContract()]
    [DebuggerDisplay("FromTimestamp:{FromTimestamp};Period:{Period};SymbolId:{SymbolId};ToTimestamp:{ToTimestamp};Type:{Type}")]
    public partial class ProtoTrendbarListReq : IExtensible, ILoggableProtoObject, IHasPayloadType
    {
        private IExtension __pbn__extensionData;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
            => Extensible.GetExtensionObject(ref __pbn__extensionData, createIfMissing);

        [ProtoMember(1, Name = @"payloadType")]
        [DefaultValue(ProtoCSPayloadType.PROTO_TRENDBAR_LIST_REQ)]
        public ProtoCSPayloadType PayloadType { get => __pbn__PayloadType ?? ProtoCSPayloadType.PROTO_TRENDBAR_LIST_REQ; set => __pbn__PayloadType = value; }
        public bool ShouldSerializePayloadType() => __pbn__PayloadType != null;
        public void ResetPayloadType() => __pbn__PayloadType = null;
        private ProtoCSPayloadType? __pbn__PayloadType;

        [ProtoMember(2, Name = @"symbolId", IsRequired = true)]
        public long SymbolId { get; set; }

        /// <summary>
        /// Starts as M1 rather than the enum's zero value, so a new request asks for M1 unless it
        /// is changed. Because the field is required, that M1 is also sent.
        /// </summary>
        [ProtoMember(3, Name = @"period", IsRequired = true)]
        public ProtoTimeframe Period { get; set; } = ProtoTimeframe.M1;

        /// <summary>
        /// Nothing in this class checks that FromTimestamp comes before ToTimestamp.
        /// </summary>
        [ProtoMember(4, Name = @"fromTimestamp", IsRequired = true)]
        public long FromTimestamp { get; set; }

        [ProtoMember(5, Name = @"toTimestamp", IsRequired = true)]
        public long ToTimestamp { get; set; }

        /// <summary>
        /// New requests default to HaTrendbarType, value 1, which is the same default the
        /// response's Type uses.
        /// </summary>
        [ProtoMember(6, Name = @"type", IsRequired = true)]
        public ProtoTrendbarType Type { get; set; } = ProtoTrendbarType.HaTrendbarType;

        void ILoggableProtoObject.Log(IProtoLogBuilder builder)
        {
            builder
                .TimestampProperty(FromTimestamp, nameof(FromTimestamp))
                .Property(Period, nameof(Period))
                .Property(SymbolId, nameof(SymbolId))
                .TimestampProperty(ToTimestamp, nameof(ToTimestamp))
                .Property(Type, nameof(Type));
        }
        uint IHasPayloadType.PayloadType => (uint)PayloadType;
    }
}
