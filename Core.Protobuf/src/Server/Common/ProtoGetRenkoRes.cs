/*
 * Answers a renko request with an optional start timestamp and start price, an optional ErrorCode
 * and the list of ProtoRenkoBid entries. The two optional longs are stored in nullable backing
 * fields so that an unset value can be told apart from a real zero. The Log hook passes that
 * presence flag to the builder.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics;
using ProtoBuf;
using Core.Protobuf.Common;

namespace Core.Protobuf.Server.Common
{
    [ProtoContract()]
    [DebuggerDisplay("ErrorCode:{ErrorCode};Renkobid:{Renkobid};StartPrice:{StartPrice};StartTimestamp:{StartTimestamp}")]
    public partial class ProtoGetRenkoRes : IExtensible, ILoggableProtoObject, IHasPayloadType
    {
        private IExtension __pbn__extensionData;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
            => Extensible.GetExtensionObject(ref __pbn__extensionData, createIfMissing);

        [ProtoMember(1, Name = @"payloadType")]
        [DefaultValue(ProtoCSPayloadType.PROTO_GET_RENKO_RES)]
        public ProtoCSPayloadType PayloadType { get => __pbn__PayloadType ?? ProtoCSPayloadType.PROTO_GET_RENKO_RES; set => __pbn__PayloadType = value; }
        public bool ShouldSerializePayloadType() => __pbn__PayloadType != null;
        public void ResetPayloadType() => __pbn__PayloadType = null;
        private ProtoCSPayloadType? __pbn__PayloadType;

        [ProtoMember(2, Name = @"startTimestamp")]
        public long StartTimestamp { get => __pbn__StartTimestamp.GetValueOrDefault(); set => __pbn__StartTimestamp = value; }
        public bool ShouldSerializeStartTimestamp() => __pbn__StartTimestamp != null;
        public void ResetStartTimestamp() => __pbn__StartTimestamp = null;
        private long? __pbn__StartTimestamp;

        /// <summary>
        /// StartPrice follows the same presence pattern as StartTimestamp. Setting 0 still marks
        /// the field present and it is written, while ResetStartPrice removes it.
        /// </summary>
        [ProtoMember(3, Name = @"startPrice")]
        public long StartPrice { get => __pbn__StartPrice.GetValueOrDefault(); set => __pbn__StartPrice = value; }
        public bool ShouldSerializeStartPrice() => __pbn__StartPrice != null;
        public void ResetStartPrice() => __pbn__StartPrice = null;
        private long? __pbn__StartPrice;

        [ProtoMember(4, Name = @"errorCode")]
        public string ErrorCode { get; set; }
        public bool ShouldSerializeErrorCode() => ErrorCode != null;
        public void ResetErrorCode() => ErrorCode = null;

        /// <summary>
        /// Renkobid is field 5, numbered after ErrorCode. It is a get-only list created empty, so
        /// it is never null, and decoding appends to it.
        /// </summary>
        [ProtoMember(5, Name = @"renkobid")]
        public List<ProtoRenkoBid> Renkobid { get; } = new List<ProtoRenkoBid>();

        void ILoggableProtoObject.Log(IProtoLogBuilder builder)
        {
            builder
                .Property(ErrorCode, nameof(ErrorCode))
                .ListProperty(Renkobid, nameof(Renkobid))
                .Property(StartPrice, ShouldSerializeStartPrice(), nameof(StartPrice))
                .TimestampProperty(StartTimestamp, ShouldSerializeStartTimestamp(), nameof(StartTimestamp));
        }
        uint IHasPayloadType.PayloadType => (uint)PayloadType;
    }
}
