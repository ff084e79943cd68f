/*
 * Requests range bars for one symbol. The sender fills SymbolId, Range, ToTimestamp and Count, all
 * marked required. Required members are written even when zero, so a default-constructed request
 * still sends all four fields with the value 0, tagged with the rangebar request payload type.
 */
using System;
using System.ComponentModel;
using System.Diagnostics;
using ProtoBuf;
using Core.Protobuf.Common;

namespace Core.Protobuf.Server.Common
{
    [ProtoContract()]
    [DebuggerDisplay("Count:{Count};Range:{Range};SymbolId:{SymbolId};ToTimestamp:{ToTimestamp}")]
    public partial class ProtoGetRangebarsReq : IExtensible, ILoggableProtoObject, IHasPayloadType
    {
        private IExtension __pbn__extensionData;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
            => Extensible.GetExtensionObject(ref __pbn__extensionData, createIfMissing);

        [ProtoMember(1, Name = @"payloadType")]
        [DefaultValue(ProtoCSPayloadType.PROTO_GET_RANGEBARS_REQ)]
        public ProtoCSPayloadType PayloadType { get => __pbn__PayloadType ?? ProtoCSPayloadType.PROTO_GET_RANGEBARS_REQ; set => __pbn__PayloadType = value; }
        public bool ShouldSerializePayloadType() => __pbn__PayloadType != null;
        public void ResetPayloadType() => __pbn__PayloadType = null;
        private ProtoCSPayloadType? __pbn__PayloadType;

        [ProtoMember(2, Name = @"symbolId", IsRequired = true)]
        public long SymbolId { get; set; }

        [ProtoMember(3, Name = @"range", IsRequired = true)]
        public uint Range { get; set; }

        /// <summary>
        /// ToTimestamp is a signed long and is logged through TimestampProperty, unlike the plain
        /// numeric fields next to it.
        /// </summary>
        [ProtoMember(4, Name = @"toTimestamp", IsRequired = true)]
        public long ToTimestamp { get; set; }

        [ProtoMember(5, Name = @"count", IsRequired = true)]
        public uint Count { get; set; }

        /// <summary>
        /// Fields are logged in alphabetical order rather than field-number order. The payload type
        /// is not logged.
        /// </summary>
        void ILoggableProtoObject.Log(IProtoLogBuilder builder)
        {
            builder
                .Property(Count, nameof(Count))
                .Property(Range, nameof(Range))
                .Property(SymbolId, nameof(SymbolId))
                .TimestampProperty(ToTimestamp, nameof(ToTimestamp));
        }
        uint IHasPayloadType.PayloadType => (uint)PayloadType;
    }
}
