/*
 * Carries one spot quote update for a single symbol as a protobuf-net message. It holds a required
 * SymbolId, optional price and time fields, and a list of ProtoTickbar entries. Each optional
 * number sits in a nullable backing field, so "never set" and "set to 0" stay apart. The
 * ShouldSerialize methods read that field, and that is how protobuf-net decides whether to write
 * the member. Log passes the same presence flags to the log builder.
 */
using System;
using System.ComponentModel;
using System.Diagnostics;
using ProtoBuf;
using Core.Protobuf.Common;

namespace Core.Protobuf.Server.Common
{
    [ProtoContract()]
    [DebuggerDisplay("Ask:{Ask};Bid:{Bid};High:{High};Low:{Low};SessionClose:{SessionClose};SymbolId:{SymbolId};Timestamp:{Timestamp}")]
    public partial class ProtoSpotEvent : IExtensible, ILoggableProtoObject, IHasPayloadType
    {
        /// <summary>
        /// Holds wire fields this class has no member for. The helper creates the store only when
        /// createIfMissing is true, so those fields can be written back out unchanged.
        /// </summary>
        private IExtension __pbn__extensionData;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
            => Extensible.GetExtensionObject(ref __pbn__extensionData, createIfMissing);

        [ProtoMember(1, Name = @"payloadType")]
        [DefaultValue(ProtoCSPayloadType.PROTO_SPOT_EVENT)]
        public ProtoCSPayloadType PayloadType { get => __pbn__PayloadType ?? ProtoCSPayloadType.PROTO_SPOT_EVENT; set => __pbn__PayloadType = value; }
        /// <summary>
        /// False on a fresh instance, so field 1 stays off the wire until PayloadType is assigned.
        /// A reader still sees PROTO_SPOT_EVENT through the getter's fallback.
        /// </summary>
        public bool ShouldSerializePayloadType() => __pbn__PayloadType != null;
        public void ResetPayloadType() => __pbn__PayloadType = null;
        private ProtoCSPayloadType? __pbn__PayloadType;

        [ProtoMember(2, Name = @"symbolId", IsRequired = true)]
        public long SymbolId { get; set; }

        /// <summary>
        /// Example: after new ProtoSpotEvent(), Ask reads 0 and ShouldSerializeAsk() is false.
        /// After Ask = 0 it still reads 0, but ShouldSerializeAsk() is true and a zero is sent.
        /// ResetAsk() goes back to the first state.
        /// </summary>
        [ProtoMember(3, Name = @"ask")]
        public long Ask { get => __pbn__Ask.GetValueOrDefault(); set => __pbn__Ask = value; }
        public bool ShouldSerializeAsk() => __pbn__Ask != null;
        public void ResetAsk() => __pbn__Ask = null;
        private long? __pbn__Ask;

        [ProtoMember(4, Name = @"bid")]
        public long Bid { get => __pbn__Bid.GetValueOrDefault(); set => __pbn__Bid = value; }
        public bool ShouldSerializeBid() => __pbn__Bid != null;
        public void ResetBid() => __pbn__Bid = null;
        private long? __pbn__Bid;

        [ProtoMember(5, Name = @"sessionClose")]
        public long SessionClose { get => __pbn__SessionClose.GetValueOrDefault(); set => __pbn__SessionClose = value; }
        public bool ShouldSerializeSessionClose() => __pbn__SessionClose != null;
        public void ResetSessionClose() => __pbn__SessionClose = null;
        private long? __pbn__SessionClose;

        [ProtoMember(6, Name = @"high")]
        public long High { get => __pbn__High.GetValueOrDefault(); set => __pbn__High = value; }
        public bool ShouldSerializeHigh() => __pbn__High != null;
        public void ResetHigh() => __pbn__High = null;
        private long? __pbn__High;

        [ProtoMember(7, Name = @"low")]
        public long Low { get => __pbn__Low.GetValueOrDefault(); set => __pbn__Low = value; }
        public bool ShouldSerializeLow() => __pbn__Low != null;
        public void ResetLow() => __pbn__Low = null;
        private long? __pbn__Low;

        [ProtoMember(8, Name = @"timestamp")]
        public long Timestamp { get => __pbn__Timestamp.GetValueOrDefault(); set => __pbn__Timestamp = value; }
        public bool ShouldSerializeTimestamp() => __pbn__Timestamp != null;
        public void ResetTimestamp() => __pbn__Timestamp = null;
        private long? __pbn__Timestamp;

        /// <summary>
        /// Get-only and created empty, so deserialization appends to it. An empty list writes
        /// nothing.
        /// </summary>
        [ProtoMember(9, Name = @"tickbar")]
        public System.Collections.Generic.List<ProtoTickbar> Tickbar { get; } = new System.Collections.Generic.List<ProtoTickbar>();

        /// <summary>
        /// Logs only the scalar fields, each nullable-backed value with its presence flag. Required
        /// SymbolId has no flag. Tickbar and PayloadType are left out of the log.
        /// </summary>
        void ILoggableProtoObject.Log(IProtoLogBuilder builder)
        {
            builder
                .Property(Ask, ShouldSerializeAsk(), nameof(Ask))
                .Property(Bid, ShouldSerializeBid(), nameof(Bid))
                .Property(High, ShouldSerializeHigh(), nameof(High))
                .Property(Low, ShouldSerializeLow(), nameof(Low))
                .Property(SessionClose, ShouldSerializeSessionClose(), nameof(SessionClose))
                .Property(SymbolId, nameof(SymbolId))
                .TimestampProperty(Timestamp, ShouldSerializeTimestamp(), nameof(Timestamp));
        }
        /// <summary>
        /// Returns the enum's number even when PayloadType was never set, because the getter falls
        /// back to the constant.
        /// </summary>
        uint IHasPayloadType.PayloadType => (uint)PayloadType;
    }
}
